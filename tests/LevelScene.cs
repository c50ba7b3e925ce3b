/*
 * Builds, in code, the objects a level scene holds, so tests can play a level without a scene
 * file. Build makes the kept Startup with initialized progress and an AdManager kept across loads,
 * then the camera, the sound player with effect prefabs, the HUD and end screens, the Facebook
 * board with its three buttons, the game controller, the ground, and the player with Musmus and
 * its shot objects. Scene objects are looked up by name, as with GameObject.Find("PlatinMedal"),
 * so the order of creation matters. Gui, Prefab and Tagged are also used directly by tests to add
 * single elements, prefabs and colliders.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// A level scene as the game's level files hold it: the kept Startup and AdManager, the camera, the sound player,
/// the HUD and end screens, the game controller with its prefabs, the ground, and the player with Musmus standing on it.
/// </summary>
public class LevelScene
{
    /// <summary>
    /// Handles to the built objects, so tests can assert on them without searching by name.
    /// </summary>
    public GameDataManager Data;
    public AdManager Ads;
    public GameControler Controler;
    public Player Player;
    public Musmus Musmus;
    public FB_Load Board;
    public GameObject Camera, Sound, GuiWin, GuiLose, GuiSurvival, Facebook;
    public GUITexture TimeBtn, FanBtn, TornadoBtn, NextLevel, IgmNextLevel;
    public GUIText Score, FinalScore, FinalHighScore, CoinNum, TimeText;

    /// <summary>A GUI element as Unity creates it: scaled to nothing, placed by its pixel inset.</summary>
    public static T Gui<T>(string name) where T : Component
    {
        var go = new GameObject(name);
        // A zero x and y scale with z of 1 leaves the element's size to its pixel inset.
        go.transform.localScale = new Vector3(0, 0, 1);
        return go.AddComponent<T>();
    }

    public static GameObject Prefab(string name, params System.Type[] components)
    {
        var go = new GameObject(name, components);
        // Registers the object with the engine as a prefab, so instantiating it gives a "(Clone)"
        // that tests search for by name.
        return Engine.Prefab(go);
    }

    /// <summary>
    /// Makes an inactive end-screen panel with the given number of empty children named name plus
    /// index, for example GUI_WIN0 and GUI_WIN1.
    /// </summary>
    static GameObject Panel(string name, int children)
    {
        var panel = new GameObject(name);
        for (int i = 0; i < children; i++) new GameObject(name + i).transform.parent = panel.transform;
        // Panels start hidden; tests read activeSelf to see which end screen the controller
        // opened.
        panel.SetActive(false);
        return panel;
    }

    public static LevelScene Build(int levelNumber, bool survival = false)
    {
        var s = new LevelScene();
        // The Startup object holds the saved progress that GameDataManager reads and writes.
        var startup = new GameObject("Startup", typeof(Startup));
        s.Data = startup.AddComponent<GameDataManager>();
        s.Data.initialize();
        s.Ads = new GameObject("AdManager").AddComponent<AdManager>();
        // Kept across level loads, so a test can keep its reference and still read the ad requests
        // after Application.LoadLevel.
        Object.DontDestroyOnLoad(s.Ads);

        s.Camera = new GameObject("Main Camera", typeof(Camera), typeof(AudioSource), typeof(Animation), typeof(GUILayer)) { tag = "MainCamera" };
        s.Camera.transform.position = new Vector3(0, 0, -10);

        s.Sound = new GameObject("SoundPlayer", typeof(AudioSource), typeof(AudioSource));
        var player = s.Sound.AddComponent<SoundPlayer>();
        player.GetItemBonucFx = Prefab("BonusFx"); player.GetItemCoinFx = Prefab("CoinFx");
        player._EnemyGrundedFX = Prefab("GroundFx", typeof(ParticleEmitter), typeof(ParticleRenderer));
        player.CircleEffect = Prefab("CircleFx"); player.JaragheFx = Prefab("JaragheFx");

        // Bonus buttons and their counters are found by name, so the names must match exactly.
        s.TimeBtn = Gui<GUITexture>("TimeBTN"); s.FanBtn = Gui<GUITexture>("FanBTN"); s.TornadoBtn = Gui<GUITexture>("TornadoBTN");
        Gui<GUITexture>("TurboBTN"); Gui<GUITexture>("FireBTN");
        Gui<GUIText>("TimeBTN_Num"); Gui<GUIText>("TornadoBTN_Num");
        var heartOn = new Texture2D("HeartOn");
        // Four hearts share the on texture; the controller is given HeartOff to switch them.
        for (int i = 0; i < 4; i++) Gui<GUITexture>("Heart" + i).texture = heartOn;
        s.Score = Gui<GUIText>("Score");
        s.TimeText = Gui<GUIText>("Time");
        s.NextLevel = Gui<GUITexture>("NextLevel");
        // Starts hidden; the survival test expects it shown once the next level opens.
        s.NextLevel.enabled = false;
        s.IgmNextLevel = Gui<GUITexture>("IGM_NextLevel");
        s.FinalScore = Gui<GUIText>("FinalScore"); s.FinalHighScore = Gui<GUIText>("FinalHighScore"); s.CoinNum = Gui<GUIText>("CoinNum");
        // All six medals start disabled; the survival test expects BronzeMedal enabled after the
        // first medal award.
        foreach (var medal in new[] { "BronzeMedal", "SilverMedal", "GoldMedal", "2GoldMedal", "3GoldMedal", "PlatinMedal" })
            Gui<GUITexture>(medal).enabled = false;
        var shield = new GameObject("Sheild_Effect", typeof(MeshRenderer), typeof(SphereCollider));
        shield.GetComponent<Renderer>().enabled = false;
        new GameObject("MagnetEffect", typeof(MeshRenderer)).GetComponent<Renderer>().enabled = false;
        s.Facebook = new GameObject("Facebook");
        // The Loading texture carries the board component, which starts disabled; the Facebook
        // test expects it enabled once the end screen loads scores.
        var loading = s.Board = Gui<GUITexture>("Loading").gameObject.AddComponent<FB_Load>();
        loading.enabled = false;
        loading.LoginBTN = Gui<GUITexture>("FBLogin").gameObject.AddComponent<FB_Login>().gameObject;
        loading.ShareBTN = Gui<GUITexture>("FBShare").gameObject.AddComponent<FB_Share>().gameObject;
        loading.SendBTN = Gui<GUITexture>("FBSend").gameObject.AddComponent<FB_Send>().gameObject;
        // Login, Share and Send become children of Facebook in that order, so GetChild(0) is the
        // login button; all start inactive.
        foreach (var b in new[] { loading.LoginBTN, loading.ShareBTN, loading.SendBTN }) { b.transform.parent = s.Facebook.transform; b.SetActive(false); }
        // Three name and three score slots, matching the three-entry board the Facebook test
        // reads.
        loading.playersNames = Enumerable.Range(0, 3).Select(i => Gui<GUIText>("Name" + i)).ToArray();
        loading.playersScore = Enumerable.Range(0, 3).Select(i => Gui<GUIText>("Points" + i)).ToArray();
        loading.LoadingTexture = new Texture2D("Loading");
        var friend = new GameObject("Friend", typeof(MeshRenderer), typeof(tk2dAnimatedSprite)).AddComponent<Friend>();
        // The friend's trigger is a separate collider, which a friend pickup is expected to
        // enable.
        friend.Trigger = new GameObject("FriendTrigger", typeof(BoxCollider)).GetComponent<Collider>();

        var gc = new GameObject("GameControler", typeof(AudioSource));
        s.Controler = gc.AddComponent<GameControler>();
        var c = s.Controler;
        c.LevelNumber = levelNumber;
        c.SurvivalMode = survival;
        c.GUI_WIN = s.GuiWin = Panel("GUI_WIN", 2);
        c.GUI_Lose = s.GuiLose = Panel("GUI_Lose", 2);
        c.GUI_Survaival = s.GuiSurvival = Panel("GUI_Survaival", 2);
        c.Score100 = Prefab("Score100"); c.Score500 = Prefab("Score500");
        c.Score500_Negativ = Prefab("Score500_N"); c.Score1000_Negativ = Prefab("Score1000_N"); c.Score5000_Negativ = Prefab("Score5000_N");
        c.ImpactEffect = Prefab("Impact");
        c.Coin = Prefab("Coin", typeof(Rigidbody), typeof(SphereCollider)).transform;
        // Three end-screen stars, each with a 90 by 90 pixel inset.
        c.FinalStars = Enumerable.Range(0, 3).Select(i => Gui<GUITexture>("FinalStar" + i).gameObject).ToArray();
        foreach (var star in c.FinalStars) star.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, 90, 90);
        c.NewRecord = Gui<GUITexture>("NewRecord").gameObject;
        // Finds the PlatinMedal made by the medal loop above, so this line must stay after that
        // loop.
        c.PlatinMedal = GameObject.Find("PlatinMedal");
        c.Heart_Off = new Texture2D("HeartOff");
        // Sets the audio fields by reflection: each name maps to a field named name plus "_Audio",
        // such as Win to Win_Audio, except Count, which maps to CuntScore_Audio. A renamed field
        // makes GetField return null and SetValue throw.
        foreach (var clip in new[] { "Win", "Lose", "Star", "HighScore", "Count" }) typeof(GameControler).GetField(clip == "Count" ? "CuntScore_Audio" : clip + "_Audio").SetValue(c, new AudioClip(clip, 0.1f));

        var ground = new GameObject("Ground", typeof(BoxCollider));
        // A 40-unit wide floor whose centre is 1.5 units below the origin; the ledge test moves it
        // up to 4.5.
        ground.transform.position = new Vector3(0, -1.5f, 0);
        ground.transform.localScale = new Vector3(40, 1, 1);
        var p = new GameObject("Player", typeof(CharacterController), typeof(AudioSource)) { tag = "Player" };
        s.Player = p.AddComponent<Player>();
        var musmus = new GameObject("Musmus", typeof(tk2dAnimatedSprite), typeof(AudioSource));
        // Musmus hangs under the player and is linked both ways: the player holds its transform,
        // and it holds its sprite.
        musmus.transform.parent = p.transform;
        s.Musmus = musmus.AddComponent<Musmus>();
        s.Musmus.animSprite = musmus.GetComponent<tk2dAnimatedSprite>();
        s.Player.MUSMUS = musmus.transform;
        // The shot prefab is tagged "Tir", the same tag Tagged gives a stand-alone shot in the
        // level tests.
        s.Player.Tir = Prefab("Tir", typeof(Tir), typeof(SphereCollider));
        s.Player.Tir.tag = "Tir";
        s.Player.ShootFx = Prefab("ShootFx");
        s.Player.TornadoTir = Prefab("TornadoTir");
        var trigger = new GameObject("ShootTrigger", typeof(BoxCollider));
        trigger.transform.parent = p.transform;
        s.Player.ShootTrigger = trigger.GetComponent<Collider>();
        var tirPoint = new GameObject("TirPoint");
        tirPoint.transform.parent = p.transform;
        // Shots start one unit above the player's origin.
        tirPoint.transform.localPosition = new Vector3(0, 1, 0);
        s.Player.TirPoint = tirPoint.transform;
        s.Player.Die_Audio = new AudioClip("die");
        s.Player.Foot_Audio = new AudioClip("foot");
        return s;
    }

    /// <summary>A collider of the given tag, as the physics engine would hand to OnTriggerEnter.</summary>
    public static Collider Tagged(string tag, string name = null)
    {
        // Returns only the collider, which tests pass as the argument of OnTriggerEnter.
        var go = new GameObject(name ?? tag, typeof(BoxCollider)) { tag = tag };
        return go.GetComponent<Collider>();
    }
}
