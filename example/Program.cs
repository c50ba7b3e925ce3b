// The start of Puffero without Unity: this program plays the engine's part. It names the PlayerPrefs file,
// builds the startup scene's objects as the scene holds them, runs frames until "Menu" is loaded, and prints
// what happened. Run it twice to see the progress kept.
using System;
using UnityEngine;

static class Program
{
    static void Main(string[] args)
    {
        Engine.Reset();
        Engine.Quiet = true;
        PlayerPrefs.Open(args.Length > 0 ? args[0] : "puffero.prefs");
        Engine.Levels.AddRange(new[] { "Startup", "Menu" });
        bool firstRun = PlayerPrefs.GetInt("Puffero_Volume") == 0;

        var startup = new GameObject("Startup");
        startup.AddComponent<Startup>();
        var data = startup.AddComponent<GameDataManager>();
        startup.AddComponent<StartUpGUI>();

        var loader = new GameObject("LevelLoader");
        loader.AddComponent<GUITexture>();
        var levelLoader = loader.AddComponent<LevelLoader>();
        levelLoader.skin = new GUISkin();
        levelLoader.LoadingText = new Texture2D("LoadingText");
        levelLoader.LoadingAnimateTextures = new Texture2D[5];
        for (int i = 0; i < 5; i++) levelLoader.LoadingAnimateTextures[i] = new Texture2D("Loading" + i);

        // The ad and sharing plugins' objects, kept through every level load.
        UnityEngine.Object.DontDestroyOnLoad(new GameObject("AdManager", typeof(AdManager)));
        UnityEngine.Object.DontDestroyOnLoad(new GameObject("GeneralSharing", typeof(GeneralSharing)));

        bool loaded = Engine.RunUntil(() => Application.loadedLevelName == "Menu", 1000);
        Console.WriteLine(firstRun ? "First run: volume prefs set." : "Progress found from an earlier run.");
        Console.WriteLine("Progress initialised: LevelCount " + data.LevelCount + ", survival " + data.LevelCountSurvival);
        Console.WriteLine("Coins: " + data.Coins);
        Console.WriteLine(loaded ? "Level loaded: " + Application.loadedLevelName + " after " + Time.time.ToString("F2") + " s" : "The menu was not loaded.");
        Console.WriteLine("Kept through the load: " + (GameObject.Find("Startup") != null) + ", " + (GameObject.Find("LevelLoader") != null));
        foreach (var e in Engine.Errors) Console.WriteLine("error: " + e);
        Environment.Exit(loaded ? 0 : 1);
    }
}
