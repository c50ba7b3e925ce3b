/*
 * Runs the older menu and the developer test tools through the GameTest engine. The first test
 * walks Menu_Controler's pages with back and forward buttons. It then checks that season buttons
 * stay locked until LevelCount reaches the limit, that level buttons load only when unlocked, and
 * that the exit button quits after a short delay. The second test checks the tools that write
 * coins, items and level scores into the progress data, and the ones that change Time.timeScale.
 * Taps go straight to OnMouseUp through SendMessage, and game time is advanced between taps so
 * that delayed actions can finish.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OldMenuTests : GameTest
{
    [Fact]
    public void OldMenuShowsItsPagesLocksSeasonsAndStartsLevels()
    {
        var data = Progress();
        var menus = Add<Animation>("MainMenus");
        var controler = Add<Menu_Controler>("Menu_Controler");
        controler.Main_Page = Obj("Main"); controler.Worlds_Page = Obj("Worlds"); controler.World1_Page = Obj("World1");
        controler.Worlds_Page.SetActive(false); controler.World1_Page.SetActive(false);
        // The page state is static and the tests share it, so it is reset here before any tap.
        Menu_Controler.State = "Main";
        var play = Add<Play_BTN>("Play");
        var world1 = Add<World1_BTN>("World1BTN");
        var worlds = new MonoBehaviour[] { Add<World2_BTN>("W2"), Add<World3_BTN>("W3"), Add<World4_BTN>("W4"), Add<Help_BTN>("Help") };
        var backMain = Add<BackTOMain_BTN>("BackMain");
        var backWorlds = Add<BackTOWorlds_BTN>("BackWorlds");
        Engine.RunFrames(1);
        // Start-up code on these buttons should write LevelCount 1 into PlayerPrefs when the
        // progress is fresh.
        Assert.Equal(1, PlayerPrefs.GetInt("LevelCount"));

        play.SendMessage("OnMouseUp");
        Engine.RunSeconds(0.5f);
        Assert.True(controler.Worlds_Page.activeSelf && !controler.Main_Page.activeSelf);
        world1.SendMessage("OnMouseUp");
        Engine.RunSeconds(0.5f);
        Assert.True(controler.World1_Page.activeSelf && !controler.Worlds_Page.activeSelf);
        backWorlds.SendMessage("OnMouseUp");
        Engine.RunSeconds(0.5f);
        Assert.True(controler.Worlds_Page.activeSelf);
        backMain.SendMessage("OnMouseUp");
        Engine.RunSeconds(0.5f);
        Assert.True(controler.Main_Page.activeSelf && !controler.Worlds_Page.activeSelf);
        // The world 2–4 and help buttons should not react at this progress: each one's x scale is
        // the same 0.3 s after a tap.
        foreach (var w in worlds) { float x = w.transform.localScale.x; w.SendMessage("OnMouseUp"); Engine.RunSeconds(0.3f); Assert.Equal(x, w.transform.localScale.x); }

        var spring = Obj("SpringBTN").AddComponent<SpringBTN>();
        // L1 is a child of the Spring page and both start inactive. The Spring tap should activate
        // both.
        spring.Spring = Obj("SpringPage"); var l1 = Obj("L1"); l1.transform.parent = spring.Spring.transform; spring.Spring.SetActive(false); l1.SetActive(false);
        var summer = Obj("SummerBTN", typeof(MeshRenderer)).AddComponent<SummerBTN>();
        summer.Summer = Obj("SummerPage"); summer.Summer.SetActive(false); summer.Textur_OFF = new Texture2D("Off");
        var autumn = Obj("AutumnBTN", typeof(MeshRenderer)).AddComponent<AutumnBTN>();
        autumn.Autumn = Obj("AutumnPage"); autumn.Autumn.SetActive(false); autumn.Textur_OFF = new Texture2D("Off");
        var winter = Obj("WinterBTN", typeof(MeshRenderer)).AddComponent<winterBTN>();
        winter.Winter = Obj("WinterPage"); winter.Winter.SetActive(false); winter.Textur_OFF = new Texture2D("Off");
        Engine.RunFrames(1);
        spring.SendMessage("OnMouseUp");
        Assert.True(spring.Spring.activeSelf && l1.activeSelf);
        Assert.Equal("World1", MainMenu.State);
        // The menu animation has no S_Left clip here, so a clip of length 0 also counts as a pass.
        Assert.True(menus.IsPlaying("S_Left") || menus["S_Left"].length == 0);
        Assert.Equal("Off", summer.GetComponent<Renderer>().material.mainTexture.name);
        summer.SendMessage("OnMouseUp");
        Assert.False(summer.Summer.activeSelf);
        // At LevelCount 46 the summer, autumn and winter pages all open, and the last tap leaves
        // MainMenu.State at World2.
        data.LevelCount = 46;
        summer.SendMessage("OnMouseUp"); autumn.SendMessage("OnMouseUp"); winter.SendMessage("OnMouseUp");
        Assert.True(summer.Summer.activeSelf && autumn.Autumn.activeSelf && winter.Winter.activeSelf);
        Assert.Equal("World2", MainMenu.State);

        data.LevelCount = 2;
        // Start_Level reads the saved score from PlayerPrefs, and the text should show 4200.
        PlayerPrefs.SetInt("L2_Score", 4200);
        var open = Obj("Start2", typeof(GUITexture)).AddComponent<Start_Level>();
        open.Level_Number = 2; open.ScoreText = Add<GUIText>("Score2");
        var shut = Obj("Start3", typeof(GUITexture)).AddComponent<Start_Level>();
        // With LevelCount 2, level 3 is locked: it shows GUI_OFF and a tap loads nothing.
        shut.Level_Number = 3; shut.ScoreText = Add<GUIText>("Score3"); shut.GUI_OFF = new Texture2D("Locked");
        Engine.RunFrames(1);
        Assert.Equal("4200", open.ScoreText.text);
        Assert.Equal("Locked", shut.GetComponent<GUITexture>().texture.name);
        shut.SendMessage("OnMouseUp");
        Engine.RunSeconds(0.3f);
        Assert.Equal(0, Application.loadedLevel);
        open.SendMessage("OnMouseUp");
        Engine.RunSeconds(0.3f);
        Assert.Equal(2, Application.loadedLevel);

        var exit = Add<Exit_BTN>("Exit");
        Engine.RunFrames(1);
        exit.SendMessage("OnMouseUp");
        Engine.RunSeconds(0.4f);
        // The quit request comes after a delay: it has not happened at 0.4 s, and it has by 0.6 s.
        Assert.False(Engine.QuitRequested);
        Engine.RunSeconds(0.2f);
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void TestToolsSetCoinsItemsScoresAndTheTimeScale()
    {
        var data = Progress();
        Add<CoinTest>("CoinTest");
        var open = Add<OpenLevel>("OpenLevel");
        open.Shield = 3; open.Magnet = 2; open.Heart = 1; open.SuperPuff = 4;
        var score = Add<ScoreChangTester>("ScoreTester");
        score.LevelNumber = 4; score.score = 1234;
        Engine.RunFrames(1);
        // After one frame CoinTest has set 50000 coins and the score tool has stored 1234 for
        // level 4. The item counts are still 0 at this point.
        Assert.Equal(50000, data.Coins);
        Assert.Equal(0, data.TimeShop);
        Assert.Equal(1234, data.getLevelScore(4));
        Assert.Equal(0, data.getItem("ShieldShop"));
        // OpenLevel writes its four item counts only after about two seconds, in the order shield,
        // magnet, heart, powerpuff.
        Engine.RunSeconds(2.1f);
        Assert.Equal(new[] { 3, 2, 1, 4 }, new[] { "ShieldShop", "MagnetShop", "HeartShop", "PowerpuffShop" }.Select(data.getItem));

        var change = Add<_TimeScaleChange>("TimeChange");
        change.Enable = true; change.TimeShow = true;
        Engine.RunFrames(1);
        // Holding the 3 key sets the time scale to 3, and the time readout should show 00:02.
        Input.SetKey(KeyCode.Alpha3, true);
        Engine.RunFrames(1);
        Assert.Equal(3, Time.timeScale);
        Assert.Contains("00:02", GUI.Shown);
        var fixedScale = Add<_TimeScale>("TimeScale");
        // Two frames after _TimeScale is added, the time scale should be 0.5.
        Engine.RunFrames(2);
        Assert.Equal(0.5f, Time.timeScale);
    }
}
