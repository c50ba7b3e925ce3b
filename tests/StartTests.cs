/*
 * Tests drive a simulated Unity runtime through the helpers inherited from GameTest, advancing
 * time by frames or seconds and then checking scene names, PlayerPrefs, time scale and found
 * objects. Each fact builds its own scene with Obj, Add or StartupScene and sets component fields
 * before the first RunFrames call, so the values are in place when the components first run. Two
 * facts reopen a temporary PlayerPrefs file to check that stored values survive a reload, and
 * delete the file at the end.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void BootSetsVolumeInitialisesAndLoadsTheMenuAfterTheSplash()
    {
        var data = StartupScene();
        // At 2.4 seconds the splash is still up, so no level name is set yet, but both volume keys
        // are already 1.
        Engine.RunSeconds(2.4f);
        Assert.Equal("", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("Game_Volume"));
        Assert.Equal(1, PlayerPrefs.GetInt("Game_MusicVolume"));

        // RunUntil stops after 300 steps; the range check then places the menu load about one
        // second after the 2.4 second mark.
        Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "Menu", 300));
        Assert.InRange(Time.time, 3.4f, 3.7f);
        Assert.Equal(1, data.LevelCount);
        Assert.Equal(1, data.LevelCountSurvival);
        Assert.NotNull(GameObject.Find("Startup"));
        Assert.NotNull(GameObject.Find("LevelLoader"));
        NoErrors();
    }

    [Fact]
    public void BootKeepsTheVolumeThePlayerTurnedOff()
    {
        PlayerPrefs.SetInt("Puffero_Volume", 1);
        // A volume of 0 stored before boot must still be 0 afterwards rather than being reset to
        // 1.
        PlayerPrefs.SetInt("Game_Volume", 0);
        StartupScene();
        Engine.RunSeconds(1);
        Assert.Equal(0, PlayerPrefs.GetInt("Game_Volume"));
    }

    [Fact]
    public void LevelLoaderLoadsByNameAfterASecondAndSurvives()
    {
        Engine.Levels.AddRange(new[] { "Startup", "Menu", "Level1" });
        var loader = Obj("LevelLoader", typeof(GUITexture)).AddComponent<LevelLoader>();
        loader.LoadingText = new Texture2D("t");
        loader.LoadingAnimateTextures = new Texture2D[5];
        var other = Obj("SceneThing");
        Engine.RunFrames(1);
        loader.SendMessage("Load", 2);
        // Running 0.9 and then 0.2 seconds brackets the one second delay: nothing is loaded at
        // 0.9, and Level1, index 2 in the list above, is loaded by 1.1.
        Engine.RunSeconds(0.9f);
        Assert.Equal("", Application.loadedLevelName);
        Engine.RunSeconds(0.2f);
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.Equal(2, Application.loadedLevel);
        // A destroyed Unity object compares as false, so the scene object is gone after the load
        // while the loader still exists.
        Assert.False(other);
        Assert.True(loader);
    }

    [Fact]
    public void FirstPlayGivesTenThousandCoinsOnce()
    {
        string file = Path.GetTempFileName();
        PlayerPrefs.Open(file);
        var data = Progress();
        data.Coins = 50;
        Add<FirstTimePlay>("Gift");
        Engine.RunFrames(2);
        Assert.Equal(10050, data.Coins);

        // Reset and reopening the same file stands for a restart; the coins read back as 10050
        // rather than 20050, so the gift is paid only once.
        Engine.Reset();
        PlayerPrefs.Open(file);
        data = Progress();
        Add<FirstTimePlay>("Gift");
        Engine.RunFrames(2);
        Assert.Equal(10050, data.Coins);
        File.Delete(file);
    }

    [Fact]
    public void ProgressKeepsTheBestAndOpensTheNextLevelAcrossARestart()
    {
        string file = Path.GetTempFileName();
        PlayerPrefs.Open(file);
        var data = Progress();
        data.initialize();
        data.setLevelScore(3, 2500);
        // Later, lower values must not replace stored ones: 2500 beats 1200, star 2 beats 1, and
        // medal 4 beats 1.
        data.setLevelScore(3, 1200);
        data.setLevelCampaignStar(3, 2);
        data.setLevelCampaignStar(3, 1);
        data.setLevelScore(2, 900, "survival");
        data.setSurvivalMedal(2, 4);
        data.setSurvivalMedal(2, 1);
        data.setItem("MagnetShop", 3);
        data.Coins = 777;

        PlayerPrefs.Open(file);
        Assert.Equal(2500, data.getLevelScore(3));
        Assert.Equal(0, data.getLevelScore(3, "survival"));
        Assert.Equal(900, data.getLevelScore(2, "survival"));
        Assert.Equal(2, data.getLevelMedalStar(3));
        Assert.Equal(4, data.getLevelMedalStar(2, "survival"));
        // A score on campaign level 3 unlocks up to 4, and a survival score on level 2 unlocks up
        // to 3.
        Assert.Equal(4, data.LevelCount);
        Assert.Equal(3, data.LevelCountSurvival);
        Assert.Equal(3, data.getItem("MagnetShop"));
        Assert.Equal(777, data.Coins);
        // Starring an earlier level must not shrink the unlocked count.
        data.setLevelCampaignStar(1, 3);
        Assert.Equal(4, data.LevelCount);
        File.Delete(file);
    }

    [Fact]
    public void EscapePausesTheLoaderAndCancelRestoresTime()
    {
        StartupScene();
        Engine.RunFrames(2);
        // A scale other than 1 lets the test show that cancelling restores the previous value and
        // not a default.
        Time.timeScale = 0.5f;
        Input.SetKey(KeyCode.Escape, true);
        Engine.RunFrames(1);
        Input.SetKey(KeyCode.Escape, false);
        Assert.Equal(0, Time.timeScale);
        Engine.RunFrames(1);
        Assert.Contains("Cancle", GUI.Shown);

        // Tapping the cancel area restores 0.5 and does not request a quit.
        TapGui(892, 200, 150, 150, 1438, 900);
        Engine.RunFrames(1);
        Assert.Equal(0.5f, Time.timeScale);
        Assert.False(Engine.QuitRequested);
    }

    [Fact]
    public void OldLoaderPausesSlidesAndQuitsOnExit()
    {
        var right = Add<GUITexture>("Right");
        var loader = Obj("OldLoader", typeof(GUITexture)).AddComponent<LevelLoaderOld>();
        loader.RightGUI = right;
        loader.MoveSpeed = 5;
        loader.skin = new GUISkin();
        Engine.RunFrames(1);
        loader.SendMessage("LoadByName", "Menu");
        Engine.RunFrames(10);
        Assert.True(right.enabled);
        // After ten frames the right texture has started sliding in from its starting position.
        Assert.True(right.pixelInset.x > -Screen.width / 2);
        Engine.RunSeconds(1);
        Assert.Equal("Menu", Application.loadedLevelName);
        Engine.RunSeconds(3);
        Assert.False(right.enabled);

        Input.SetKey(KeyCode.Escape, true);
        Engine.RunFrames(1);
        Assert.Equal(0, Time.timeScale);
        TapGui(430, 450, 150, 150, 1438, 900);
        Engine.RunFrames(1);
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void OldLoaderFadesOnEveryLoad()
    {
        var loader = Obj("LevelLoader", typeof(GUITexture)).AddComponent<LevelLoaderOld>();
        loader.Fade = true;
        loader.skin = new GUISkin();
        Engine.RunFrames(1);
        loader.SendMessage("LoadByName", "Menu");
        Engine.RunSeconds(1.1f);
        Assert.Equal("Menu", Application.loadedLevelName);
        loader.SendMessage("LoadByName", "Level1");
        Engine.RunSeconds(1.1f);
        Assert.Equal("Level1", Application.loadedLevelName);
        // After the second faded load the loader's own texture ends up disabled.
        Assert.False(loader.GetComponent<GUITexture>().enabled);
    }

    [Fact]
    public void CreatorSpawnsItsPrefabUpToMaxNumber()
    {
        var prefab = Engine.Prefab(new GameObject("Drop"));
        var creator = Add<Creator>("Creator");
        creator.Prefab = prefab;
        creator.MaxNumber = 3;
        creator.FirstWait = 0.5f;
        creator.Speed = 0.5f;
        Engine.RunSeconds(5);
        // One Transform belongs to the creator itself; five seconds at this timing would allow
        // about ten spawns, so three shows the cap holds.
        Assert.Equal(3, Object.FindObjectsOfType<Transform>().Length - 1);
        Assert.NotNull(GameObject.Find("Drop(Clone)"));
    }
}
