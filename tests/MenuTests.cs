/*
 * Drives the menu scripts through the GameTest engine. Each test builds a scene from plain
 * objects, runs frames or seconds of game time, sends mouse messages to buttons, and then checks
 * active flags, renderer textures, played sounds, ad and share requests, and the loaded level
 * index. MenuScene builds the setup most tests share and keeps the progress data, controller, ad
 * manager, sharing object, menu animation and camera in fields the assertions read later. Menu
 * state such as MainMenuControler.State, CameraInMove, MainMenu.State and Shop.CamInMove is
 * static, so the tests read it by type name. Buttons usually get a frame or more before their
 * first tap, so that their start-up code has run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    GameDataManager data;
    MainMenuControler controller;
    AdManager ads;
    GeneralSharing sharing;
    /// <summary>
    /// Holds the menu clips; tests add clips to it and check which one is playing.
    /// </summary>
    Animation menus;
    GameObject camera;

    /// <summary>The menu scene: the kept Startup, LevelLoader, AdManager and GeneralSharing, the camera, the controller and the animated menus.</summary>
    void MenuScene()
    {
        // initialize sets up the progress store; the level and medal setters the tests call later
        // need this to have run.
        data = Progress();
        data.initialize();
        var loader = Obj("LevelLoader", typeof(GUITexture)).AddComponent<LevelLoader>();
        // The loader gets five empty textures for its loading animation, because the level loads
        // in these tests go through it.
        loader.LoadingAnimateTextures = new Texture2D[5];
        ads = Add<AdManager>("AdManager");
        sharing = Add<GeneralSharing>("GeneralSharing");
        camera = Obj("Main Camera", typeof(Camera));
        // The tag lets code that looks up the main camera by tag find this object.
        camera.tag = "MainCamera";
        var c = Obj("MenuController", typeof(AudioSource));
        controller = c.AddComponent<MainMenuControler>();
        // The controller pans this transform, so the camera-position assertions read the same
        // object.
        controller._Camera = camera.transform;
        controller.ClickSND = new AudioClip("click");
        controller.NextSND = new AudioClip("next");
        menus = Add<Animation>("MainMenus");
    }

    /// <summary>
    /// Buttons react to Unity mouse messages; SendMessage calls that handler directly, without any
    /// raycast. Some buttons act on OnMouseUp rather than the default OnMouseDown.
    /// </summary>
    static void Tap(Component button, string message = "OnMouseDown") => button.SendMessage(message);

    [Fact]
    public void MainMenuControllerPansTheCameraAndPlaysItsSounds()
    {
        MenuScene();
        var play = Add<PlayBtn>("Play");
        play.MenuControler = controller.gameObject;
        play.GoToPos = new Vector2(20, 0);
        play.Campagne = true;
        play.CampagneLevels = Obj("CampaignLevels");
        play.SurvivalLevels = Obj("SurvivalLevels");
        // One frame lets the button's start-up code run before the tap.
        Engine.RunFrames(1);
        Tap(play);
        // After 0.2 s the button should have switched on the campaign level list, left the
        // survival list off, and played the controller's click sound.
        Engine.RunSeconds(0.2f);
        Assert.True(play.CampagneLevels.activeSelf);
        Assert.False(play.SurvivalLevels.activeSelf);
        Assert.Contains(controller.ClickSND, controller.GetComponent<AudioSource>().Played);
        // Three more seconds let the pan finish. The camera should end at GoToPos x = 20 and keep
        // z = -10.
        Engine.RunSeconds(3);
        Assert.Equal(20, camera.transform.position.x, 1);
        Assert.Equal(-10, camera.transform.position.z, 1);
        Engine.RunSeconds(1);
        // Exactly these two requests, in this order, should reach the ad manager: the banner is
        // hidden and a video ad is cached.
        Assert.Equal(new[] { "HideBannerAD", "CacheVideoAD" }, ads.Requests);

        // Clip lengths of one second are enough for the intro to finish within the four seconds
        // run below, after which one of the two loop clips should be playing.
        var mainMenu = Add<Animation>("Menu");
        mainMenu.AddClip("MM_Come", 1);
        mainMenu.AddClip("MM_LoopA", 1);
        mainMenu.AddClip("MM_LoopB", 1);
        var menu = mainMenu.gameObject.AddComponent<MainMenu>();
        Engine.RunFrames(1);
        Assert.True(mainMenu.IsPlaying("MM_Come"));
        Engine.RunSeconds(4);
        Assert.True(mainMenu.IsPlaying("MM_LoopA") || mainMenu.IsPlaying("MM_LoopB"));

        var share = Add<PlayBtn>("Share");
        share.MenuControler = controller.gameObject;
        share.Share = true;
        share.Stat = true;
        share.StatsPanle = Obj("Stats");
        share.CriditsPanle = Obj("Credits");
        Engine.RunFrames(1);
        Tap(share);
        Engine.RunSeconds(0.2f);
        // A share tap should send exactly one request to the sharing object and leave the credits
        // panel off.
        Assert.Equal(1, sharing.Requests);
        Assert.False(share.CriditsPanle.activeSelf);
        NoErrors();
    }

    [Fact]
    public void CampaignAndSurvivalButtonsMoveTheCameraUnlessItIsMoving()
    {
        MenuScene();
        var campaign = Add<CampaignBTN>("Campaign");
        campaign.Posation = new Vector3(0, -15, 0);
        var survival = Add<SurvivalBTN>("Survival");
        survival.Posation = new Vector3(30, 0, 0);
        Engine.RunFrames(1);
        Tap(campaign);
        // After two frames the campaign tap should have set the page state and started the camera
        // move.
        Engine.RunFrames(2);
        Assert.Equal("CampaignPage", MainMenuControler.State);
        Assert.True(MainMenuControler.CameraInMove);
        // A tap while CameraInMove is still set should be ignored, so the state stays on the
        // campaign page.
        Tap(survival);
        Assert.Equal("CampaignPage", MainMenuControler.State);
        Engine.RunSeconds(4);
        Assert.False(MainMenuControler.CameraInMove);
        // Once the move ends, the camera should sit at the campaign button's Posation y of -15.
        // Only then does the survival tap change the state.
        Assert.Equal(-15, camera.transform.position.y, 1);
        Tap(survival);
        Assert.Equal("SurvivalPage", MainMenuControler.State);
    }

    [Fact]
    public void WorldsAndSeasonsOpenTheirPagesAndLockBelowTheLimit()
    {
        MenuScene();
        // Half-second clips let the test see the chain: MM_Left plays first, and after 0.6 s the
        // seasons intro S_Come has taken over.
        foreach (var clip in new[] { "MM_Left", "S_Come", "S_Back_M", "L_Back_S" }) menus.AddClip(clip, 0.5f);
        var play = Add<PlayBTN>("PlayBTN");
        Engine.RunFrames(1);
        Tap(play, "OnMouseUp");
        Engine.RunFrames(2);
        Assert.Equal("Worlds", MainMenu.State);
        Assert.True(menus.IsPlaying("MM_Left"));
        Engine.RunSeconds(0.6f);
        Assert.True(menus.IsPlaying("S_Come"));

        var seasons = Obj("Seasons"); Obj("Page").transform.parent = seasons.transform;
        var buttons = Obj("Buttons"); var level = Obj("L1"); level.SetActive(false); level.transform.parent = buttons.transform;
        var back = Add<BackToWorlds_BTN>("BackBTN");
        // The four season fields are public, so reflection assigns them by name. Each one gets its
        // own object.
        foreach (var n in new[] { "Spring", "Summer", "Autumn", "Winter" }) typeof(BackToWorlds_BTN).GetField(n).SetValue(back, Obj(n));
        var summer = Obj("SummerBTN", typeof(MeshRenderer)).AddComponent<SeasonsBTN>();
        summer.Buttons = buttons; summer.Seasons = seasons; summer.ButtonsBack = Obj("ButtonsBack"); summer.BackBTN = back.gameObject;
        // SeasonLimit 16 is above the level count after initialize, so on the first frame the
        // button should show LockTexture, and a tap should leave the seasons page open.
        summer.LevelsNumber = 2; summer.SeasonLimit = 16; summer.LockTexture = new Texture2D("Lock");
        Engine.RunFrames(1);
        Assert.Equal("Lock", summer.GetComponent<Renderer>().material.mainTexture.name);
        Tap(summer);
        Assert.True(seasons.activeSelf);

        // At LevelCount 16 the limit is reached: the tap should hide the seasons page, show the
        // level buttons, and set the back button's private Close field to 1 (read through
        // NonPublic | Instance reflection).
        data.LevelCount = 16;
        Tap(summer);
        Assert.False(seasons.activeSelf);
        Assert.True(level.activeSelf);
        Assert.Equal(1, typeof(BackToWorlds_BTN).GetField("Close", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(back));
        Tap(back, "OnMouseUp");
        // 1.2 s covers the half-second back clips. After that the Spring page is off and the state
        // is Worlds again.
        Engine.RunSeconds(1.2f);
        Assert.False(back.Spring.activeSelf);
        Assert.Equal("Worlds", MainMenu.State);

        var toMain = Add<BackToMain_BTN>("BackToMain");
        Engine.RunFrames(1);
        Tap(toMain, "OnMouseUp");
        Engine.RunSeconds(1.2f);
        Assert.Equal("Main", MainMenu.State);

        var manager = Add<LevelsManager>("LevelsManager");
        // Four season pages. The Back request button should start hidden, because the first season
        // is shown.
        manager.Seasons = Enumerable.Range(0, 4).Select(i => Obj("Season" + i)).ToArray();
        manager.NextBTN = Obj("Next"); manager.BackBTN = Obj("Back");
        var next = Add<SeasonsRequest>("NextReq"); next.Next = true; next.LevelsManager = manager.gameObject;
        var prev = Add<SeasonsRequest>("BackReq"); prev.Back = true; prev.LevelsManager = manager.gameObject;
        Engine.RunSeconds(0.2f);
        Assert.False(manager.BackBTN.activeSelf);
        // Three Next taps reach the last season (index 3). The fourth checks that the index stops
        // there and does not run past the end, and the Next button should then be hidden.
        for (int i = 0; i < 4; i++) Tap(next);
        Assert.True(manager.Seasons[3].activeSelf);
        Assert.False(manager.NextBTN.activeSelf);
        // One Back tap should show season 2, hide season 3, and play the controller's NextSND.
        Tap(prev);
        Assert.True(manager.Seasons[2].activeSelf && !manager.Seasons[3].activeSelf);
        Assert.Contains(controller.NextSND, controller.GetComponent<AudioSource>().Played);
        NoErrors();
    }

    /// <summary>
    /// Builds n plain objects that each have a MeshRenderer; the star and medal tests check each
    /// renderer's enabled flag.
    /// </summary>
    GameObject[] Stars(int n) => Enumerable.Range(0, n).Select(i => Obj("Star" + i, typeof(MeshRenderer))).ToArray();

    [Fact]
    public void CampaignLevelButtonsShowLockAndStarsAndLoadTheLevel()
    {
        MenuScene();
        // Level 1 is given two stars. Level 2 should then be open and level 3 still locked.
        data.setLevelCampaignStar(1, 2);
        var open = Obj("L2", typeof(MeshRenderer)).AddComponent<LevelS_BTN>();
        open.Level_Number = 2; open.Star = Stars(3);
        open.Num1 = Obj("N1", typeof(MeshRenderer)); open.Num2 = Obj("N2", typeof(MeshRenderer));
        var shut = Obj("L3", typeof(MeshRenderer)).AddComponent<LevelS_BTN>();
        // The locked button should show Textur_OFF and hide its number renderers. The open level 2
        // button shows no stars, because level 2 has none yet.
        shut.Level_Number = 3; shut.Star = Stars(3); shut.Textur_OFF = new Texture2D("Off");
        shut.Num1 = Obj("N1", typeof(MeshRenderer)); shut.Num2 = Obj("N2", typeof(MeshRenderer));
        var first = Obj("Sel1", typeof(MeshRenderer)).AddComponent<LevelSelect>();
        first.Star = Stars(3); first.Textur_ON = new Texture2D("On");
        Engine.RunSeconds(0.2f);
        Assert.Equal("Off", shut.GetComponent<Renderer>().material.mainTexture.name);
        Assert.False(shut.Num1.GetComponent<Renderer>().enabled);
        // LevelSelect is expected to show level 1's two stars, which gives the pattern true, true,
        // false.
        Assert.Equal(new[] { true, true, false }, first.Star.Select(s => s.GetComponent<Renderer>().enabled));
        Assert.Equal("On", first.GetComponent<Renderer>().material.mainTexture.name);
        Assert.False(open.Star[0].GetComponent<Renderer>().enabled);

        // A tap on a locked level must not load anything, so the loaded index stays 0. The open
        // button then loads scene index 2.
        Tap(shut);
        Engine.RunSeconds(2);
        Assert.Equal(0, Application.loadedLevel);
        Tap(open);
        Engine.RunSeconds(2);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void SurvivalLevelButtonsShowMedalsAndLoadTheLevel()
    {
        MenuScene();
        // Survival level 1 gets medal 6 and level 2 gets medal 5. The medal renderers shown on
        // each button should follow these values.
        data.setSurvivalMedal(1, 6);
        data.setSurvivalMedal(2, 5);
        GameObject[] Medals() => Stars(4);
        var platin = Obj("S1", typeof(MeshRenderer)).AddComponent<Survival_Leves_BTN>();
        var m = Medals(); platin.Medal1 = m[0]; platin.Medal2 = m[1]; platin.Medal3 = m[2]; platin.Medal4 = m[3];
        var gold = Obj("S2", typeof(MeshRenderer)).AddComponent<LevelSelectSurvival>();
        gold.Level_Number = 2;
        m = Medals(); gold.Medal1 = m[0]; gold.Medal2 = m[1]; gold.Medal3 = m[2]; gold.Medal4 = m[3];
        // The test gives the third medal a GoldMedal texture and then expects Medal1 to carry that
        // texture after start-up.
        m[2].GetComponent<Renderer>().material.mainTexture = new Texture2D("GoldMedal");
        var training = Add<TrainingBTN>("Training");
        // These two objects are kept across the level loads below, so the later taps still reach
        // them.
        Object.DontDestroyOnLoad(platin);
        Object.DontDestroyOnLoad(training);
        training.Level_Number = 0;
        Engine.RunSeconds(0.2f);
        Assert.True(platin.Medal4.GetComponent<Renderer>().enabled);
        Assert.False(platin.Medal1.GetComponent<Renderer>().enabled);
        Assert.Equal(new[] { true, true, true, false }, new[] { gold.Medal1, gold.Medal2, gold.Medal3, gold.Medal4 }.Select(x => x.GetComponent<Renderer>().enabled));
        Assert.Equal("GoldMedal", gold.Medal1.GetComponent<Renderer>().material.mainTexture.name);

        Tap(gold);
        Engine.RunSeconds(2);
        // The scene indices 38, 61 and 60 are the values the three buttons are expected to load.
        // The test takes them as given.
        Assert.Equal(38, Application.loadedLevel);
        Tap(platin);
        Engine.RunSeconds(2);
        Assert.Equal(61, Application.loadedLevel);
        Tap(training);
        Engine.RunSeconds(2);
        Assert.Equal(60, Application.loadedLevel);
    }

    [Fact]
    public void StatsCountStarsAndMedals()
    {
        data = Progress();
        data.initialize();
        // Campaign stars 3 + 1 give the total of 4. The medal counts shown are the values expected
        // from survival medals 6 and 2.
        data.setLevelCampaignStar(1, 3);
        data.setLevelCampaignStar(2, 1);
        data.setSurvivalMedal(1, 6);
        data.setSurvivalMedal(2, 2);
        var state = Add<State>("Stats");
        TextMesh Text(string n) => Add<TextMesh>(n);
        state.Stars = Text("Stars"); state.Boronz = Text("B"); state.Silver = Text("S"); state.Gold = Text("G"); state.Platin = Text("P");
        // One frame is enough for the stats component to fill all five text meshes.
        Engine.RunFrames(1);
        Assert.Equal(new[] { "4", "2", "2", "3", "1" }, new[] { state.Stars, state.Boronz, state.Silver, state.Gold, state.Platin }.Select(t => t.text));
    }

    [Fact]
    public void HelpScreensPanUnderTheShopLockAndTheSlideshowWraps()
    {
        var camera = Obj("Main Camera", typeof(Camera));
        var help = Add<MainMenuHelp>("Help");
        var back = Add<HelpBackMain>("HelpBack");
        Engine.RunFrames(1);
        // The help tap sets the shop's static CamInMove flag, so the back tap sent during that
        // move should be ignored.
        Tap(help, "OnMouseUp");
        Engine.RunFrames(1);
        Assert.True(Shop.CamInMove);
        Tap(back, "OnMouseUp");
        Engine.RunSeconds(2);
        Assert.False(Shop.CamInMove);
        // After the first pan the camera should rest at y = -12 with the flag cleared. The second
        // back tap then returns it to y = 0.
        Assert.Equal(-12, camera.transform.position.y, 0);
        Tap(back, "OnMouseUp");
        Engine.RunSeconds(2);
        Assert.Equal(0, camera.transform.position.y, 0);

        var show = Add<MMHelp>("Slides");
        show.HelpPictures = Enumerable.Range(0, 3).Select(i => Obj("Pic" + i)).ToArray();
        // Back from the first picture wraps to the last, and Next from the last wraps to the
        // first.
        show.Back();
        Assert.True(show.HelpPictures[2].activeSelf && !show.HelpPictures[0].activeSelf);
        show.Next();
        Assert.True(show.HelpPictures[0].activeSelf);
    }

    [Fact]
    public void LinksOutFollowThePromoServerAndPayOnlyOnline()
    {
        MenuScene();
        string url = "http://www.garterixgames.example/shootero/batch_callback.php";
        // The served handler replies only when the posted batch_call field matches. Any other body
        // gets an empty reply.
        Engine.Serve(url, (u, body) => WWWForm.Parse(body)["batch_call"] == "shootero_bc_mb" ? "register_bc_2\n" : "");
        Add<ShooteroCall>("Shootero");
        Engine.RunFrames(3);
        // The matching reply should leave the PlayerPrefs key at 2 within three frames.
        Assert.Equal(2, PlayerPrefs.GetInt("ShooteroCall"));
        var other = Obj("Other", typeof(MeshRenderer)).AddComponent<OtherGames>();
        Engine.RunFrames(1);
        Tap(other);
        Engine.RunSeconds(0.2f);
        Assert.Equal(other.URL3, Engine.OpenedUrls.Last());
        // A second promo component with a different reply should grant one no_ads item through the
        // store inventory.
        Engine.Serve(url, (u, body) => "register_bc_3");
        Add<ShooteroCall>("Shootero2");
        Engine.RunFrames(3);
        Assert.Equal(1, Soomla.Store.StoreInventory.GetItemBalance("no_ads"));

        var like = Obj("Like", typeof(MeshRenderer)).AddComponent<LikeUs>();
        like.ItemID = "LikeUs";
        // With no connectivity check served, the first Like tap should only open the page and give
        // no coins.
        data.Coins = 0;
        Engine.RunFrames(1);
        Tap(like);
        Engine.RunSeconds(0.5f);
        Assert.Equal("https://www.facebook.com/sampledevpage", Engine.OpenedUrls.Last());
        Assert.Equal(0, data.Coins);
        // Once the connectivity URL answers, one Like tap pays 1000 coins. A further tap pays
        // nothing more and leaves the button dimmed to red 0.5.
        Engine.Serve("http://google.com", (u, b) => "ok");
        Tap(like);
        Engine.RunSeconds(0.5f);
        Assert.Equal(1000, data.Coins);
        Tap(like);
        Engine.RunSeconds(0.5f);
        Assert.Equal(1000, data.Coins);
        Assert.Equal(0.5f, like.GetComponent<Renderer>().material.color.r);

        var share = Add<ShareBtn>("ShareBtn");
        var video = Add<WatchVideo>("Video");
        var mmVideo = Add<MMShowVideoAd>("MMVideo");
        Engine.RunFrames(1);
        // The WatchVideo and MMShowVideoAd taps should each send one ShowVideoAD request, which
        // makes two. The share tap sends one share request.
        Tap(share, "OnMouseUp"); Tap(video); Tap(mmVideo);
        Engine.RunSeconds(0.5f);
        Assert.Equal(1, sharing.Requests);
        Assert.Equal(2, ads.Requests.Count(r => r == "ShowVideoAD"));
    }
}
