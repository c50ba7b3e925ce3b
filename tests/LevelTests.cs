/*
 * Plays level scenes built by LevelScene and checks game rules through the controller's static
 * state and the scene objects. Input is faked by holding the mouse at screen positions, by
 * SendMessage calls for taps and triggers, and by advancing the engine for a number of frames or
 * seconds. The tests cover moving, shooting, jumping and dying; winning and losing with stars,
 * records, coins and unlocks; shop upgrades and pickups; bonus buttons; the pause menu and scene
 * changes; and survival mode with medals and drops. The engine and game state are reset by
 * GameTest before each test, and one test resets the engine again before building a second level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Holds the left button at the given x, halfway up the screen; a point right of centre makes
    /// the player face 1, and a point left of centre makes it face -1.
    /// </summary>
    static void HoldMouse(float x)
    {
        Input.mousePosition = new Vector3(x, Screen.height / 2f, 0);
        Input.SetMouseButton(0, true);
    }

    [Fact]
    public void PlayerMovesShootsJumpsAndDiesByTags()
    {
        var s = LevelScene.Build(5);
        // Lets the level settle before reading the starting x.
        Engine.RunSeconds(0.1f);
        float x = s.Player.transform.position.x;
        HoldMouse(Screen.width * 0.75f);
        Engine.RunSeconds(0.5f);
        Assert.True(s.Player.transform.position.x > x + 1);
        Assert.Equal(1, Player.Direction);
        // Holding the mouse also fires, so at least one shot clone is expected.
        Assert.NotNull(GameObject.Find("Tir(Clone)"));
        Assert.Equal("run", Musmus.State);
        Assert.Equal("M_Run", s.Musmus.animSprite.CurrentClip);
        HoldMouse(Screen.width * 0.25f);
        Engine.RunSeconds(0.3f);
        Assert.Equal(-1, Player.Direction);
        Input.SetMouseButton(0, false);

        GameControler.Score = 3000;
        // A Damager hit costs one health and 1000 points: 3000 becomes 2000.
        s.Player.SendMessage("OnTriggerEnter", LevelScene.Tagged("Damager"));
        Assert.Equal(1, GameControler.Health);
        Assert.Equal(2000, GameControler.Score);

        float y = s.Player.transform.position.y;
        var jump = LevelScene.Gui<GUITexture>("JumpBTN").gameObject.AddComponent<JumpBTN>();
        // The jump button gets one frame before it is tapped.
        Engine.RunFrames(1);
        jump.SendMessage("OnMouseUp");
        Engine.RunSeconds(0.3f);
        Assert.True(s.Player.transform.position.y > y + 1);
        Assert.True(Player.PlayerJumpUp);
        // Waits, for at most 300 steps, for the jump to end, then expects the player back at its
        // starting height to two decimals.
        Assert.True(Engine.RunUntil(() => !Player.PlayerJumpUp, 300));
        Assert.Equal(y, s.Player.transform.position.y, 2);
        x = s.Player.transform.position.x;
        int shots = Object.FindObjectsOfType<Tir>().Length;
        HoldMouse(Screen.width * 0.75f);
        Engine.RunSeconds(0.5f);
        Input.SetMouseButton(0, false);
        Assert.True(s.Player.transform.position.x > x + 1);
        // Running and firing are expected to work again after landing: the shot count must grow.
        Assert.True(Object.FindObjectsOfType<Tir>().Length > shots);

        var area = new GameObject("JumpArea").AddComponent<JumpArea>();
        area.TouchCollider = LevelScene.Tagged("JumpArea");
        x = s.Player.transform.position.x;
        area.TouchCollider.transform.position = new Vector3(x - 3, 2, 0);
        Engine.RunFrames(1);
        // Converts the world point (x - 3, 2) to screen pixels, with Screen.height / 10 pixels per
        // unit measured from the screen centre; with a height of 600, the point lies 60 * (x - 3)
        // pixels right of centre and 120 pixels above it.
        Input.mousePosition = new Vector3(Screen.width / 2f + (x - 3) * Screen.height / 10f, Screen.height / 2f + 2 * Screen.height / 10f, 0);
        Input.SetMouseButton(0, true);
        Engine.RunFrames(1);
        Input.SetMouseButton(0, false);
        Assert.True(Player.PlayerJumpUp);
        Assert.True(Engine.RunUntil(() => !Player.PlayerJumpUp, 300));
        // A jump started from a jump area is expected to land near that area: between 3.6 and 1
        // units left of the start.
        Assert.InRange(s.Player.transform.position.x, x - 3.6f, x - 1);
        var wall = new GameObject("TirScape").AddComponent<TirScape>();
        var remains = new GameObject("PlayerDie").AddComponent<PlayerDie>();
        remains.transform.position = new Vector3(0, -6, 0);
        var fire = new GameObject("FireShot").AddComponent<FireBunosShoot>();
        Engine.RunFrames(1);
        area.SendMessage("OnTriggerEnter", s.Player.GetComponent<Collider>());
        // The area's touch collider is off while the player is inside it and on again after the
        // player leaves.
        Assert.False(area.TouchCollider.enabled);
        area.SendMessage("OnTriggerExit", s.Player.GetComponent<Collider>());
        Assert.True(area.TouchCollider.enabled);
        var shot = LevelScene.Tagged("Tir");
        wall.SendMessage("OnTriggerEnter", shot);
        Engine.RunSeconds(4);
        // A destroyed Unity object compares false, so this asserts that the wall removed the shot
        // within the four seconds.
        Assert.False(shot);
        Assert.NotNull(GameObject.Find("JaragheFx(Clone)"));
        // The remains placed at y = -6 are expected to end between -5 and -2.5.
        Assert.InRange(remains.transform.position.y, -5, -2.5f);
        // The fire-shot object is expected to be gone by now.
        Assert.False(fire);

        Engine.RunSeconds(3);
        // A DamArea hit ends the level: after 1.5 seconds the lose panel shows and time is
        // stopped.
        s.Player.SendMessage("OnTriggerEnter", LevelScene.Tagged("DamArea"));
        Engine.RunSeconds(1.5f);
        Assert.True(GameControler.GameLose);
        Assert.True(s.GuiLose.activeSelf);
        Assert.Equal(0, Time.timeScale);
        NoErrors();
    }

    [Fact]
    public void AJumpThatLandsOnALedgeBeforeItsPeakFallsLetsTheLedgeHoldThePlayerAgain()
    {
        var s = LevelScene.Build(5);
        var ledge = GameObject.Find("Ground");
        // Raises the ground into a ledge at 4.5, with the player above it at 6 and the jump area
        // at 8.
        ledge.transform.position = new Vector3(0, 4.5f, 0);
        s.Player.transform.position = new Vector3(0, 6, 0);
        var area = new GameObject("JumpArea").AddComponent<JumpArea>();
        area.TouchCollider = LevelScene.Tagged("JumpArea");
        area.TouchCollider.transform.position = new Vector3(0, 8, 0);
        area.Hight = 12;
        area.FirstHightForce = 100;
        Engine.RunSeconds(0.5f);
        Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f + 8 * Screen.height / 10f, 0);
        Input.SetMouseButton(0, true);
        Engine.RunFrames(1);
        Input.SetMouseButton(0, false);
        var controller = s.Player.GetComponent<CharacterController>();
        // Waits until the jump has started and the controller is still touching something below,
        // which is the case this test covers.
        Assert.True(Engine.RunUntil(() => Player.PlayerJumpUp && (controller.collisionFlags & CollisionFlags.Below) != 0, 200));
        // Reports a hit with the ledge; one frame later the jump flag must be clear and layers 13
        // and 19 must collide again.
        s.Player.SendMessage("OnControllerColliderHit", new ControllerColliderHit(ledge.GetComponent<Collider>()));
        Engine.RunFrames(1);
        Assert.False(Player.PlayerJumpUp);
        Assert.False(Physics.GetIgnoreLayerCollision(13, 19));
    }

    [Fact]
    public void ALevelIsWonWhenSpawningIsFinalAndNoEnemyIsLeft()
    {
        var s = LevelScene.Build(5);
        // Star thresholds: 2000 points earn two stars, and 3000 would earn three.
        s.Controler.Star2_Score = 2000;
        s.Controler.Star3_Score = 3000;
        s.Data.Coins = 100;
        Engine.RunSeconds(3.1f);
        GameControler.Score = 2000;
        GameControler.LevelCoin = 40;
        // One enemy left blocks the win even though spawning is final.
        GameControler.Enemys = 1;
        GameControler.GeneratFinal = true;
        Engine.RunSeconds(1);
        Assert.False(GameControler.GameWin);
        GameControler.Enemys = 0;
        Engine.RunSeconds(2);
        Assert.True(s.GuiWin.activeSelf);
        Assert.True(s.Facebook.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Player.PlayerDisable);
        Engine.RunSeconds(3);
        Assert.Equal(0, Time.timeScale);
        // A score of 2000 meets the two-star threshold but not 3000, giving stars true, true,
        // false.
        Assert.Equal(new[] { true, true, false }, s.Controler.FinalStars.Select(g => g.GetComponent<GUITexture>().enabled));
        Assert.True(s.Controler.NewRecord.GetComponent<GUITexture>().enabled);
        Assert.Equal("2000", s.FinalScore.text);
        Assert.Equal(2, s.Data.getLevelMedalStar(5));
        Assert.Equal(2000, s.Data.getLevelScore(5));
        // The 40 coins collected in the level are added to the 100 saved: 140.
        Assert.Equal(140, s.Data.Coins);
        // Winning level 5 is expected to raise LevelCount to 6.
        Assert.Equal(6, s.Data.LevelCount);
        Assert.Contains("ShowBannerAD", s.Ads.Requests);
        NoErrors();
    }

    [Fact]
    public void ThreeHitsLoseAndAScoreBelowTheBestSetsNoRecord()
    {
        var s = LevelScene.Build(7);
        // A stored best of 9000 must survive a losing run.
        s.Data.setLevelScore(7, 9000);
        Engine.RunSeconds(3.1f);
        // Three Pig hits, 0.7 seconds apart, use up the health and lose the level.
        for (int i = 0; i < 3; i++) { s.Player.SendMessage("OnTriggerEnter", LevelScene.Tagged("Pig")); Engine.RunSeconds(0.7f); }
        Engine.RunSeconds(1.5f);
        Assert.True(s.GuiLose.activeSelf);
        Assert.False(s.GuiWin.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(9000, s.Data.getLevelScore(7));
        // A lost level earns no stars.
        Assert.Equal(0, s.Data.getLevelMedalStar(7));
    }

    [Fact]
    public void ShopUpgradesApplyAtTheStartAndPickupsDoTheirPart()
    {
        var s = LevelScene.Build(5);
        // One of each shop upgrade, set before the first frame so the level applies them at the
        // start.
        foreach (var item in new[] { "ShieldShop", "MagnetShop", "PowerpuffShop", "HeartShop" }) s.Data.setItem(item, 1);
        Engine.RunSeconds(0.2f);
        var shield = GameObject.Find("Sheild_Effect");
        // With the upgrades, the shield is expected at x scale 4, the shoot trigger at 1.5, and
        // Health at -1, with Heart0 fully opaque.
        Assert.Equal(4, shield.transform.localScale.x);
        Assert.Equal(1.5f, s.Player.ShootTrigger.transform.localScale.x);
        Assert.Equal(-1, GameControler.Health);
        Assert.Equal(1, GameObject.Find("Heart0").GetComponent<GUITexture>().color.a);

        // Shields stack: each set adds one and each off removes one, and the effect's renderer and
        // collider turn off only when none is left.
        s.Controler.SendMessage("BonusShieldSet");
        Assert.Equal(2, GameControler.BonusShield);
        Assert.True(shield.GetComponent<Renderer>().enabled);
        s.Controler.SendMessage("BonusShieldOff");
        Assert.Equal(1, GameControler.BonusShield);
        s.Controler.SendMessage("BonusShieldOff");
        Assert.False(shield.GetComponent<Renderer>().enabled);
        Assert.False(shield.GetComponent<Collider>().enabled);

        var magnet = GameObject.Find("MagnetEffect").GetComponent<Renderer>();
        s.Controler.SendMessage("BonusSuckerSet");
        // The magnet effect is still on after 20 seconds and off by 31.
        Engine.RunSeconds(20);
        Assert.True(magnet.enabled);
        Engine.RunSeconds(11);
        Assert.False(magnet.enabled);

        var friend = GameObject.Find("Friend");
        var drops = new GameObject("BonusGenerator").AddComponent<BonusGenerator>();
        drops.Prefab = LevelScene.Prefab("BonusFriend", typeof(Rigidbody), typeof(SphereCollider), typeof(Bonus));
        drops.Prefab.GetComponent<Bonus>().Message = "BonusFriendSet";
        // Waits at most 100 steps for the generator to drop a friend bonus.
        Assert.True(Engine.RunUntil(() => GameObject.Find("BonusFriend(Clone)") != null, 100));
        // Picking up the drop sends BonusFriendSet, which shows the friend and enables its
        // trigger.
        GameObject.Find("BonusFriend(Clone)").SendMessage("OnTriggerEnter", s.Player.GetComponent<Collider>());
        Engine.RunSeconds(0.5f);
        Assert.Equal(1, GameControler.BonusFriend);
        Assert.True(friend.GetComponent<Renderer>().enabled);
        Assert.True(friend.GetComponent<Friend>().Trigger.enabled);
        NoErrors();
    }

    [Fact]
    public void BonusButtonsSpendALevelBonusThenAShopItemAndWaitWhileAMenuIsOpen()
    {
        var s = LevelScene.Build(20);
        // Two time items in the shop plus the level's one bonus make the counter show 3.
        s.Data.TimeShop = 2;
        var time = s.TimeBtn.gameObject.AddComponent<BonusTimeBTN>();
        Engine.RunSeconds(0.1f);
        Assert.Equal(1, GameControler.BonusTime);
        Assert.Equal("3", GameObject.Find("TimeBTN_Num").GetComponent<GUIText>().text);
        // The first tap spends the level bonus (1 to 0); the second spends a shop item (2 to 1);
        // while InMenu is set, a tap spends nothing.
        time.SendMessage("OnMouseUp");
        Assert.Equal(0, GameControler.BonusTime);
        Assert.True(GameControler.TimeBonusShow);
        time.SendMessage("OnMouseUp");
        Assert.Equal(1, s.Data.TimeShop);
        GameControler.InMenu = true;
        time.SendMessage("OnMouseUp");
        Assert.Equal(1, s.Data.TimeShop);

        // Starts a fresh engine and a second level inside the same test, for the tornado button.
        Engine.Reset(); Engine.Quiet = true;
        s = LevelScene.Build(12);
        s.Data.TornadoShop = 1;
        var tornado = s.TornadoBtn.gameObject.AddComponent<BonusTornadoBTN>();
        // A one-second turbo clip length for the Musmus animation.
        s.Musmus.animSprite.ClipLengths["M_Turbo"] = 1;
        Engine.RunSeconds(0.1f);
        tornado.SendMessage("OnMouseUp");
        Assert.Equal(0, GameControler.BonusTornado);
        // The tornado shot is expected one frame after the tap, with Musmus in the turbo state.
        Engine.RunFrames(1);
        Assert.NotNull(GameObject.Find("TornadoTir(Clone)"));
        Assert.Equal("turbo", Musmus.State);
        // With the state set back to idle, the next tap spends the one shop tornado, and a further
        // tap leaves the count at 0.
        Musmus.State = "idle";
        tornado.SendMessage("OnMouseUp");
        Assert.Equal(0, s.Data.TornadoShop);
        tornado.SendMessage("OnMouseUp");
        Assert.Equal(0, s.Data.TornadoShop);
    }

    [Fact]
    public void PauseMenuStopsResumesReloadsAndGoesOn()
    {
        // Build indices: 0 Startup, 1 Menu, 2 Level1, 3 Level2.
        Engine.Levels.AddRange(new[] { "Startup", "Menu", "Level1", "Level2" });
        PlayerPrefs.SetInt("Game_Volume", 1);
        var s = LevelScene.Build(1);
        // Loads Level1 and rebuilds its objects; the first AdManager is kept across the load, so
        // its requests are still read later through ads.
        Application.LoadLevel(2);
        Engine.RunSeconds(0.1f);
        var ads = s.Ads;
        s = LevelScene.Build(1);
        var menu = new GameObject("InGameMenu");
        new GameObject("Resume").transform.parent = menu.transform;
        menu.SetActive(false);
        var show = LevelScene.Gui<GUITexture>("Pause").gameObject.AddComponent<Show_InGame_Menu>();
        show.InGameMenu = menu;
        var resume = LevelScene.Gui<GUITexture>("ResumeBtn").gameObject.AddComponent<GoTO_Resume>();
        resume.InGameMenu = menu;
        var voice = LevelScene.Gui<GUITexture>("Voice").gameObject.AddComponent<Voice_Btn>();
        voice.GetComponent<GUITexture>().texture = new Texture2D("SoundOn");
        voice.Textur_OFF = new Texture2D("SoundOff");
        var bank = LevelScene.Gui<GUITexture>("BankBtn").gameObject.AddComponent<IGMBank>();
        bank.Items = new GameObject("Items"); bank.Bank = new GameObject("Bank"); bank.BtnBackTexture = new Texture2D("Back");
        Engine.RunSeconds(0.2f);

        // Pausing stops time, pauses audio, sets InMenu and shows the menu; resuming undoes all
        // four.
        show.SendMessage("OnMouseUp");
        Assert.Equal(0, Time.timeScale);
        Assert.True(GameControler.InMenu && AudioListener.pause && menu.activeSelf);
        bank.SendMessage("OnMouseUp");
        // Eleven frames after the bank tap, the items panel is hidden and the button shows the
        // back texture.
        Engine.RunFrames(11);
        Assert.False(bank.Items.activeSelf);
        Assert.Equal("Back", bank.GetComponent<GUITexture>().texture.name);
        // The voice button turns the saved volume from 1 to 0 and shows the off texture.
        voice.SendMessage("OnMouseUp");
        Assert.Equal(0, PlayerPrefs.GetInt("Game_Volume"));
        Assert.Equal("SoundOff", voice.GetComponent<GUITexture>().texture.name);
        resume.SendMessage("OnMouseUp");
        Engine.RunSeconds(0.2f);
        Assert.Equal(1, Time.timeScale);
        Assert.False(menu.activeSelf || GameControler.InMenu || AudioListener.pause);

        var record = LevelScene.Gui<GUITexture>("Record").gameObject.AddComponent<NewRecordFx>();
        record.Textures = new[] { new Texture2D("R0"), new Texture2D("R1") };
        // The record effect is shown at once and hidden again within 0.2 seconds.
        record.SendMessage("Go");
        Assert.True(record.GetComponent<GUITexture>().enabled);
        Engine.RunSeconds(0.2f);
        Assert.False(record.GetComponent<GUITexture>().enabled);

        var again = LevelScene.Gui<GUITexture>("Again").gameObject.AddComponent<GoTo_Again>();
        // Kept across the load so the same button can be read after the reload.
        Object.DontDestroyOnLoad(again);
        Engine.RunFrames(1);
        again.SendMessage("OnMouseUp");
        Engine.RunSeconds(0.3f);
        // Again reloads the current level (index 2) and asks for an interstitial ad; Next goes on
        // to index 3 with a second one.
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("ShowInterstitialAD", ads.Requests.Last());
        var next = LevelScene.Gui<GUITexture>("Next").gameObject.AddComponent<GoTo_NextLevel>();
        Object.DontDestroyOnLoad(next);
        Engine.RunFrames(1);
        next.SendMessage("OnMouseUp");
        Engine.RunSeconds(0.3f);
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(2, ads.Requests.Count(r => r == "ShowInterstitialAD"));
        var main = LevelScene.Gui<GUITexture>("MainMenu").gameObject.AddComponent<GoTO_MainMenu>();
        Engine.RunFrames(1);
        main.SendMessage("OnMouseUp");
        Engine.RunSeconds(0.3f);
        Assert.Equal("Menu", Application.loadedLevelName);
        // Going to the main menu loads Menu with the World1 state.
        Assert.Equal("World1", Menu_Controler.State);
    }

    [Fact]
    public void SurvivalGivesMedalsAndBonusesOpensTheNextLevelAndEndsByHits()
    {
        var s = LevelScene.Build(2, survival: true);
        s.Data.Coins = 0;
        var gen = new GameObject("GeneraterTimer");
        var big = new GameObject("GeneraterBigTimer");
        var sc = new GameObject("SurvaivalControler").AddComponent<SurvivalControler>();
        // Timers this long never fire during the test, so medals and phases only advance by the
        // messages sent below.
        sc.BronzBombTime = sc.SilverBombTime = sc.GoldBombTme = sc.Gold2BombTime = sc.Gold3BombTime = sc.BombTime = sc.WaveTime = 100000;
        // Drops appear once the score passes 20000; the test later sets 24000.
        sc.ShieldScoreRange = sc.SukerScoreRange = sc.HeartScoreRange = 20000;
        sc.GeneratorPosation_H = sc.GeneratorPosation_M = sc.GeneratorPosation_S = new GameObject("BonusPlace").transform;
        // Each drop prefab carries a Bonus whose Message is sent on pickup, and it is stored in
        // the controller field with the drop's name.
        foreach (var (drop, message) in new[] { ("BonusShield", "BonusShieldSet"), ("BonusSucker", "BonusSuckerSet"), ("BonusHeart", "ExtraHeart") })
        {
            var prefab = LevelScene.Prefab(drop, typeof(Rigidbody), typeof(SphereCollider), typeof(Bonus));
            prefab.GetComponent<Bonus>().Message = message;
            typeof(SurvivalControler).GetField(drop).SetValue(sc, prefab);
        }
        Engine.RunSeconds(3.1f);
        // After 3.1 seconds the survival clock reads 00:03.
        Assert.Equal("00:03", s.TimeText.text);
        var events = new GameObject("Event").AddComponent<EventCreator>();
        events.Faz = 2;
        events.TargetObject = new GameObject("Target");

        // The first medal is bronze, worth one survival star, and it raises LevelCountSurvival to
        // 3.
        sc.SendMessage("Medals");
        sc.SendMessage("StartFaz2");
        Engine.RunSeconds(0.2f);
        Assert.True(GameObject.Find("BronzeMedal").GetComponent<GUITexture>().enabled);
        Assert.Equal(1, s.Data.getLevelMedalStar(2, "survival"));
        Assert.Equal(3, s.Data.LevelCountSurvival);
        Engine.RunSeconds(3.5f);
        // After 3.5 more seconds the next level opens, the phase is 2, and the phase-2 event
        // object is destroyed.
        Assert.True(s.NextLevel.enabled);
        Assert.Equal(2, SurvivalControler.Faz);
        Assert.False(events);

        // A second medal raises the survival stars to 2.
        sc.SendMessage("Medals");
        Engine.RunSeconds(0.2f);
        Assert.Equal(2, s.Data.getLevelMedalStar(2, "survival"));

        var coin = new GameObject("Coin", typeof(Rigidbody), typeof(SphereCollider)).AddComponent<Coin>();
        // Gravity is off so the coin stays at (4, 4) unless it is pulled to the player.
        coin.GetComponent<Rigidbody>().useGravity = false;
        coin.transform.position = new Vector3(4, 4, 0);
        GameControler.Score = 24000;
        GameControler.LevelCoin = 25;
        Engine.RunFrames(1);
        // Picks up all three drops; the shield then shows, and the coin ends within one unit of
        // the player.
        foreach (var drop in new[] { "BonusShield", "BonusSucker", "BonusHeart" })
            GameObject.Find(drop + "(Clone)").SendMessage("OnTriggerEnter", s.Player.GetComponent<Collider>());
        Engine.RunSeconds(1);
        Assert.True(GameObject.Find("Sheild_Effect").GetComponent<Renderer>().enabled);
        Assert.InRange(Vector3.Distance(coin.transform.position, s.Player.transform.position), 0, 1);
        for (int i = 0; i < 5; i++)
        {
            // The run must still be going before each of the five Pig hits.
            Assert.False(GameControler.GameLose);
            s.Player.SendMessage("OnTriggerEnter", LevelScene.Tagged("Pig"));
            Engine.RunSeconds(0.7f);
        }
        Engine.RunSeconds(3);
        Assert.True(s.GuiSurvival.activeSelf);
        // The survival end screen records 4000 as the survival score, adds the 25 level coins to
        // the 0 saved, shows two of the three stars, and enables the in-menu next-level button.
        Assert.Equal(4000, s.Data.getLevelScore(2, "survival"));
        Assert.Equal(25, s.Data.Coins);
        Assert.True(s.Controler.FinalStars[0].GetComponent<GUITexture>().enabled);
        Assert.True(s.Controler.FinalStars[1].GetComponent<GUITexture>().enabled);
        Assert.False(s.Controler.FinalStars[2].GetComponent<GUITexture>().enabled);
        Assert.True(s.IgmNextLevel.enabled);
    }
}
