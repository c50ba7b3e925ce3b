using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the player afresh and builds the objects its scene would hold.</summary>
public abstract class GameTest
{
    /// <summary>
    /// xUnit makes a new instance for every test, so this reset runs before each one. Parallel runs
    /// are off because Engine, FB and the store inventory are shared statics.
    /// </summary>
    protected GameTest()
    {
        Engine.Reset();
        // Logging stays quiet unless PUFFERO_LOG is set.
        Engine.Quiet = Environment.GetEnvironmentVariable("PUFFERO_LOG") == null;
        Soomla.Store.StoreInventory.Reset();
        FB.Reset();
    }

    /// <summary>A scene object with components of these types, as the scene file would hold it.</summary>
    protected static GameObject Obj(string name, params Type[] components)
    {
        var go = new GameObject(name);
        foreach (var t in components) go.AddComponent(t);
        return go;
    }

    protected static T Add<T>(string name) where T : Component => Obj(name).AddComponent<T>();

    /// <summary>The startup scene: "Startup" with Startup, GameDataManager and StartUpGUI; "LevelLoader" with a GUITexture.</summary>
    protected static GameDataManager StartupScene()
    {
        var startup = Obj("Startup", typeof(Startup));
        var data = startup.AddComponent<GameDataManager>();
        startup.AddComponent<StartUpGUI>();
        var loader = Obj("LevelLoader", typeof(GUITexture)).AddComponent<LevelLoader>();
        loader.skin = new GUISkin();
        loader.LoadingText = new Texture2D("LoadingText");
        loader.LoadingAnimateTextures = Enumerable.Range(0, 5).Select(i => new Texture2D("Loading" + i)).ToArray();
        return data;
    }

    /// <summary>Only the "Startup" object with the saved progress, as every later scene finds it.</summary>
    protected static GameDataManager Progress()
    {
        var startup = Obj("Startup", typeof(Startup));
        return startup.AddComponent<GameDataManager>();
    }

    /// <summary>A tap on a GUI rectangle drawn under a matrix scaled from a design size, for the next frame.</summary>
    protected static void TapGui(float x, float y, float w, float h, float designWidth, float designHeight) =>
        GUI.Click((x + w / 2) * Screen.width / designWidth, (y + h / 2) * Screen.height / designHeight);

    /// <summary>
    /// Any logged error fails the test, not only exceptions.
    /// </summary>
    protected static void NoErrors() => Assert.Empty(Engine.Errors);
}
