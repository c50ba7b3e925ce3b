/*
 * Runs one level round. Start clears the shared static round state, loads owned shop items from
 * the GameDataManager on the Startup object and grants a level-dependent free bonus, then lets
 * Update judge the round after a three-second delay. The public statics hold the live score, hits,
 * enemy count and bonus charges that the scoring and bonus methods change. Update redraws the
 * hearts and score every frame and starts Win, Lose or SurvaivalMenu once a condition holds. Those
 * coroutines mute the scene, save results through SetScore and count up the score. They then
 * animate stars, medals and the record badge, and finally freeze time by setting Time.timeScale to
 * 0.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Static fields are reset in Start, so each scene load begins a fresh round even though the values
/// are shared through the class.
/// </summary>
[Serializable]
public class GameControler : MonoBehaviour
{
	public int LevelNumber;

	/// <summary>
	/// Copied into the static Survival in Start. It chooses campaign rules (win by clearing the
	/// final wave, lose at three hits) or survival rules (three hits open the medal end screen).
	/// </summary>
	public bool SurvivalMode;

	[NonSerialized]
	public static bool Survival;

	/// <summary>
	/// Applied to Physics.gravity in Start together with MainGravity_X, so it affects every
	/// rigidbody in the scene for this level.
	/// </summary>
	public float MainGravity_Y = -0.2f;

	public float MainGravity_X;

	/// <summary>
	/// Current round score; penalties clamp it at 0, and no scoring method changes it once GameWin
	/// or GameLose is set.
	/// </summary>
	[NonSerialized]
	public static int Score;

	/// <summary>
	/// Previous best for this level, read in SetScore before the new score is written, so the end
	/// screens can tell whether a record was set.
	/// </summary>
	private int OldScore;

	[NonSerialized]
	public static int Enemys;

	/// <summary>
	/// Counts hits taken, not hearts left: 0 to 2 keep playing, 3 or more ends the round, and -1
	/// means the bought extra heart (Heart0) is still intact.
	/// </summary>
	[NonSerialized]
	public static int Health;

	/// <summary>
	/// Coins gathered in this round, added to the saved coin total in SetScore.
	/// </summary>
	[NonSerialized]
	public static int LevelCoin;

	public GameObject GUI_WIN;

	public GameObject GUI_Lose;

	public GameObject GUI_Survaival;

	private bool GameStart;

	[NonSerialized]
	public static bool GameWin;

	[NonSerialized]
	public static bool GameLose;

	/// <summary>
	/// Marks that the final wave exists; only then does Update check Enemys for a campaign win.
	/// </summary>
	[NonSerialized]
	public static bool GeneratFinal;

	public GameObject Score100;

	public GameObject Score500;

	public GameObject Score500_Negativ;

	public GameObject Score1000_Negativ;

	public GameObject Score5000_Negativ;

	public GameObject ImpactEffect;

	public Transform Coin;

	/// <summary>
	/// Thresholds for the second and third campaign star, used both when saving the star count in
	/// SetScore and when revealing stars in Win.
	/// </summary>
	public int Star2_Score = 2000;

	public int Star3_Score = 3000;

	public GameObject[] FinalStars;

	public GameObject NewRecord;

	public GameObject PlatinMedal;

	public Texture2D Gold2FinalTexture;

	public Texture2D Gold3FinalTexture;

	public AudioClip Win_Audio;

	public AudioClip Lose_Audio;

	public AudioClip Star_Audio;

	public AudioClip HighScore_Audio;

	public AudioClip CuntScore_Audio;

	private GUITexture Time_BTN;

	private GUITexture Fan_BTN;

	private GUITexture Tornado_BTN;

	/// <summary>
	/// Free per-round bonus charges; Start sets at most one of BonusTime, BonusFan or BonusTornado
	/// to 1 from LevelNumber, and Update fades in the matching button while a charge exists.
	/// </summary>
	[NonSerialized]
	public static int BonusTime;

	[NonSerialized]
	public static int BonusFan;

	[NonSerialized]
	public static int BonusTornado;

	[NonSerialized]
	public static int BonusSucker;

	[NonSerialized]
	public static int BonusShield;

	[NonSerialized]
	public static int BonusFriend;

	[NonSerialized]
	public static bool TimeBonusShow;

	[NonSerialized]
	public static bool InMenu;

	[NonSerialized]
	public static bool InBTN;

	private GUITexture Heart0;

	private GUITexture Heart1;

	private GUITexture Heart2;

	private GUITexture Heart3;

	public Texture2D Heart_Off;

	private Texture2D Heart_On;

	private GUIText MyScore;

	private int SurvivalMedalNumber;

	/// <summary>
	/// Bonus charges bought in the shop, copied from GameDataManager in Start; a positive count
	/// shows its button at full alpha at once instead of fading it in.
	/// </summary>
	[NonSerialized]
	public static int BonusTimeShop;

	[NonSerialized]
	public static int BonusFanShop;

	[NonSerialized]
	public static int BonusTornadoShop;

	/// <summary>
	/// Reference screen height; yy holds the real screen height divided by it.
	/// </summary>
	private float Screen_height = 900f;

	private float yy;

	/// <summary>
	/// Seconds one magnet pickup lasts; SetUpdateItems raises it from 15 to 30 when the magnet
	/// upgrade is owned.
	/// </summary>
	private int BonusMagnetWait = 15;

	/// <summary>
	/// Set when the shield upgrade is owned; the first shield pickup then grants two layers, and
	/// BonusShieldOff removes only one.
	/// </summary>
	private bool PowerShield;

	public bool Training;

	public GameDataManager GameDataManagerComponent;

	private GameObject AdManager;

	/// <summary>
	/// Order matters: Health is cleared before SetUpdateItems starts, because that coroutine may
	/// call ExtraHeart, which lowers Health from the 0 set here to -1.
	/// </summary>
	public virtual IEnumerator Start()
	{
		GameDataManagerComponent = GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager;
		GameDataManagerComponent.resetBoardData();
		AudioListener.volume = PlayerPrefs.GetInt("Game_Volume");
		AdManager = GameObject.Find("AdManager");
		StartCoroutine_Auto(RequestAD());
		BonusTime = 0;
		BonusFan = 0;
		BonusTornado = 0;
		BonusSucker = 0;
		BonusShield = 0;
		BonusFriend = 0;
		// Campaign levels get one free bonus by range, with the boundary levels left out: 3 to 8
		// and 28 to 35 get the fan, 10 to 17 the tornado, and 19 to 26 the time bonus. Levels 1,
		// 2, 9, 18, 27 and 36 upward get none.
		if (!SurvivalMode)
		{
			if (LevelNumber < 9 && LevelNumber > 2)
			{
				BonusFan = 1;
			}
			if (LevelNumber < 18 && LevelNumber > 9)
			{
				BonusTornado = 1;
			}
			if (LevelNumber < 27 && LevelNumber > 18)
			{
				BonusTime = 1;
			}
			if (LevelNumber < 36 && LevelNumber > 27)
			{
				BonusFan = 1;
			}
		}
		TimeBonusShow = false;
		Score = 0;
		Enemys = 0;
		Health = 0;
		InMenu = false;
		InBTN = false;
		GameWin = false;
		GameLose = false;
		LevelCoin = 0;
		GeneratFinal = false;
		Survival = SurvivalMode;
		// These objects are looked up by name, so the scene needs TimeBTN, FanBTN, TornadoBTN,
		// Heart0 to Heart3 and Score for the later GetComponent calls to work.
		Time_BTN = GameObject.Find("TimeBTN").GetComponent<GUITexture>();
		Fan_BTN = GameObject.Find("FanBTN").GetComponent<GUITexture>();
		Tornado_BTN = GameObject.Find("TornadoBTN").GetComponent<GUITexture>();
		yy = (float)Screen.height / Screen_height;
		Heart0 = GameObject.Find("Heart0").GetComponent<GUITexture>();
		// Heart0 starts invisible and only shows after ExtraHeart.
		Color color = Heart0.color;
		color.a = 0f;
		Heart0.color = color;
		Heart1 = GameObject.Find("Heart1").GetComponent<GUITexture>();
		Heart2 = GameObject.Find("Heart2").GetComponent<GUITexture>();
		Heart3 = GameObject.Find("Heart3").GetComponent<GUITexture>();
		// The lit heart texture is taken from Heart1 as set in the scene, while Heart_Off comes
		// from the inspector.
		Heart_On = Heart1.texture as Texture2D;
		BonusTimeShop = GameDataManagerComponent.TimeShop;
		BonusFanShop = GameDataManagerComponent.FanShop;
		BonusTornadoShop = GameDataManagerComponent.TornadoShop;
		if (BonusTimeShop > 0)
		{
			color = Time_BTN.color;
			color.a = 1f;
			Time_BTN.color = color;
		}
		if (BonusFanShop > 0)
		{
			color = Fan_BTN.color;
			color.a = 1f;
			Fan_BTN.color = color;
		}
		if (BonusTornadoShop > 0)
		{
			color = Tornado_BTN.color;
			color.a = 1f;
			Tornado_BTN.color = color;
		}
		StartCoroutine_Auto(SetUpdateItems());
		MyScore = GameObject.Find("Score").GetComponent<GUIText>();
		Physics.gravity = new Vector3(MainGravity_X, MainGravity_Y, 0f);
		// Until GameStart is set after this delay, Update draws hearts and score but ignores win
		// and lose conditions.
		yield return new WaitForSeconds(3f);
		GameStart = true;
	}

	/// <summary>
	/// Ad requests are spread out in time: the banner at once, the interstitial after 0.1 s and the
	/// video after another 1.5 s, each sent by message name to the AdManager object.
	/// </summary>
	public virtual IEnumerator RequestAD()
	{
		AdManager.SendMessage("ShowBannerAD");
		yield return new WaitForSeconds(0.1f);
		AdManager.SendMessage("CacheInterstitialAD");
		yield return new WaitForSeconds(1.5f);
		AdManager.SendMessage("CacheVideoAD");
	}

	/// <summary>
	/// Only type 1 does anything; it shows the banner again.
	/// </summary>
	public virtual void ShowAd(int type)
	{
		if (type == 1)
		{
			AdManager.SendMessage("ShowBannerAD");
		}
	}

	/// <summary>
	/// Applies owned upgrades once at round start. The shield effect is tinted red and scaled to 4
	/// by 4 with PowerShield set, the magnet lasts 30 or 15 seconds, and the player gets
	/// SetSuperPuffShop. An extra heart follows after a 0.03 s wait.
	/// </summary>
	public virtual IEnumerator SetUpdateItems()
	{
		if (GameDataManagerComponent.getItem("ShieldShop") > 0)
		{
			GameObject shieldEffect = GameObject.Find("Sheild_Effect");
			shieldEffect.GetComponent<Renderer>().material.SetColor("_TintColor", Color.red);
			Vector3 scale = shieldEffect.transform.localScale;
			scale.x = 4f;
			shieldEffect.transform.localScale = scale;
			scale = shieldEffect.transform.localScale;
			scale.y = 4f;
			shieldEffect.transform.localScale = scale;
			PowerShield = true;
		}
		if (GameDataManagerComponent.getItem("MagnetShop") > 0)
		{
			BonusMagnetWait = 30;
			GameObject.Find("MagnetEffect").GetComponent<Renderer>().material.SetColor("_TintColor", Color.red);
		}
		else
		{
			BonusMagnetWait = 15;
		}
		if (GameDataManagerComponent.getItem("PowerpuffShop") > 0)
		{
			GameObject.Find("Player").SendMessage("SetSuperPuffShop");
		}
		if (GameDataManagerComponent.getItem("HeartShop") > 0)
		{
			yield return new WaitForSeconds(0.03f);
			ExtraHeart();
		}
	}

	/// <summary>
	/// Lowers Health by one so the next hit brings it back to 0 rather than 1, and shows Heart0;
	/// Update hides Heart0 again as soon as Health is above -1.
	/// </summary>
	public virtual void ExtraHeart()
	{
		Health--;
		Color color = Heart0.color;
		color.a = 1f;
		Heart0.color = color;
	}

	public virtual void Update()
	{
		MyScore.text = Score.ToString();
		// After a loss Health is forced to 3, so all three hearts show the off texture whatever
		// the count was.
		if (GameLose)
		{
			Health = 3;
		}
		if (Health > -1 && Heart0.color.a != 0f)
		{
			Color color = Heart0.color;
			color.a = 0f;
			Heart0.color = color;
		}
		// Each heart turns off once Health reaches its index; for example, Health 1 turns off
		// Heart1 and leaves Heart2 and Heart3 lit.
		if (Health >= 1)
		{
			Heart1.texture = Heart_Off;
		}
		else
		{
			Heart1.texture = Heart_On;
		}
		if (Health >= 2)
		{
			Heart2.texture = Heart_Off;
		}
		else
		{
			Heart2.texture = Heart_On;
		}
		if (Health >= 3)
		{
			Heart3.texture = Heart_Off;
		}
		else
		{
			Heart3.texture = Heart_On;
		}
		if (GameStart)
		{
			if (GameLose)
			{
				// Returning here also stops the bonus button fades below once the round is lost.
				return;
			}
			if (!SurvivalMode)
			{
				if (Health >= 3)
				{
					// StartCoroutine runs Lose up to its first yield before GameLose is set on the
					// next line, so Lose sees GameLose false and passes its guard; later frames
					// return early above.
					StartCoroutine_Auto(Lose());
					GameLose = true;
				}
				if (GeneratFinal)
				{
					if (Enemys <= 0)
					{
						// Win likewise starts while GameWin is still false and passes its own
						// guard, and the Win calls started on later frames exit at once. If Enemys
						// rises again, GameWin goes back to false, and the waiting Win then shows
						// no menu when its delay ends.
						StartCoroutine_Auto(Win());
						GameWin = true;
					}
					else
					{
						GameWin = false;
					}
				}
			}
			else if (Health >= 3)
			{
				StartCoroutine_Auto(SurvaivalMenu());
				GameLose = true;
			}
		}
		// A button gains 0.02 alpha per frame while a free or bought charge exists, so from alpha
		// 0 it needs 50 frames to reach full opacity.
		if (BonusTime > 0 || BonusTimeShop > 0)
		{
			if (!(Time_BTN.color.a >= 1f))
			{
				Color color = Time_BTN.color;
				color.a += 0.02f;
				Time_BTN.color = color;
			}
		}
		if (BonusFan > 0 || BonusFanShop > 0)
		{
			if (!(Fan_BTN.color.a >= 1f))
			{
				Color color = Fan_BTN.color;
				color.a += 0.02f;
				Fan_BTN.color = color;
			}
		}
		if (BonusTornado > 0 || BonusTornadoShop > 0)
		{
			if (!(Tornado_BTN.color.a >= 1f))
			{
				Color color = Tornado_BTN.color;
				color.a += 0.02f;
				Tornado_BTN.color = color;
			}
		}
	}

	/// <summary>
	/// Survival end screen: shows the menu, saves through SetScore and counts up the score. It then
	/// reveals medals by SurvivalMedalNumber and the record badge before pausing time.
	/// </summary>
	public virtual IEnumerator SurvaivalMenu()
	{
		// Stops a second run once the menu is open; this coroutine can be started both from Update
		// and from Lose.
		if (GameLose == true && InMenu == true)
		{
			yield break;
		}
		GameLose = true;
		yield return new WaitForSeconds(1f);
		InMenu = true;
		GUI_Survaival.SetActive(true);
		for (int i = 0; i < GUI_Survaival.transform.childCount; i++)
		{
			GUI_Survaival.transform.GetChild(i).gameObject.SetActive(true);
		}
		GameObject facebook = GameObject.Find("Facebook");
		for (int j = 0; j < facebook.transform.childCount; j++)
		{
			facebook.transform.GetChild(j).gameObject.SetActive(true);
		}
		GameObject.Find("Loading").GetComponent<FB_Load>().StartScoreBoardGUI("survival", LevelNumber, Score);
		// Hides the in-game next-level button when the saved survival level count does not go
		// beyond this level.
		if (GameDataManagerComponent.LevelCountSurvival <= LevelNumber)
		{
			GameObject.Find("IGM_NextLevel").gameObject.GetComponent<GUITexture>().enabled = false;
		}
		Camera.main.gameObject.GetComponent<AudioSource>().volume = 0f;
		GameObject.Find("SoundPlayer").gameObject.GetComponent<AudioSource>().volume = 0f;
		// Mutes every audio source in the scene, including this object's own, and then restores
		// this object's volume for the score counting sound. Clips played with PlayClipAtPoint use
		// their own temporary source and still play.
		foreach (AudioSource source in UnityEngine.Object.FindObjectsOfType<AudioSource>())
		{
			source.volume = 0f;
		}
		GetComponent<AudioSource>().volume = 1f;
		AudioSource.PlayClipAtPoint(Win_Audio, new Vector3(0f, 0f, 0f));
		Player.PlayerDisable = true;
		// SetScore must run before the record check below, because it copies the previous best
		// into OldScore before saving the new score.
		SetScore();
		StartCoroutine_Auto(CountFinalScore());
		NewRecord.gameObject.GetComponent<GUITexture>().enabled = false;
		FinalStars[0].gameObject.GetComponent<GUITexture>().enabled = false;
		FinalStars[1].gameObject.GetComponent<GUITexture>().enabled = false;
		FinalStars[2].gameObject.GetComponent<GUITexture>().enabled = false;
		PlatinMedal.gameObject.GetComponent<GUITexture>().enabled = false;
		yield return new WaitForSeconds(0.1f);
		// Medal numbers 1 to 5 build up stars: 1 shows one star, 2 shows two, and 3 to 5 show
		// three. Medals 4 and 5 use the gold texture on the second star, and 5 also uses it on the
		// first. A medal of 6 or more shows only the platinum medal, and 0 shows nothing.
		if (SurvivalMedalNumber > 0 && SurvivalMedalNumber < 6)
		{
			GUITexture star0 = FinalStars[0].gameObject.GetComponent<GUITexture>();
			if (SurvivalMedalNumber > 4)
			{
				star0.texture = Gold2FinalTexture;
			}
			star0.enabled = true;
			// Grow-in animation: the inset is zeroed, then grows by 30 per frame until it reaches
			// the saved height, then snaps to the exact size. For example, a height of 100 grows
			// through 30, 60, 90 and 120 over 4 frames before snapping back to 100.
			float height = star0.pixelInset.height;
			float width = star0.pixelInset.width;
			Rect inset0 = star0.pixelInset;
			inset0.width = 0f;
			inset0.height = 0f;
			star0.pixelInset = inset0;
			AudioSource.PlayClipAtPoint(Star_Audio, new Vector3(0f, 0f, 0f));
			while (star0.pixelInset.height < height)
			{
				inset0 = star0.pixelInset;
				inset0.width += 30f;
				inset0.height += 30f;
				star0.pixelInset = inset0;
				yield return null;
			}
			inset0 = star0.pixelInset;
			inset0.width = width;
			inset0.height = height;
			star0.pixelInset = inset0;
		}
		if (SurvivalMedalNumber > 1 && SurvivalMedalNumber < 6)
		{
			yield return new WaitForSeconds(0.4f);
			GUITexture star1 = FinalStars[1].gameObject.GetComponent<GUITexture>();
			if (SurvivalMedalNumber > 3)
			{
				star1.texture = Gold3FinalTexture;
			}
			star1.enabled = true;
			AudioSource.PlayClipAtPoint(Star_Audio, new Vector3(0f, 0f, 0f));
			float height2 = star1.pixelInset.height;
			float width2 = star1.pixelInset.width;
			Rect inset1 = star1.pixelInset;
			inset1.width = 0f;
			inset1.height = 0f;
			star1.pixelInset = inset1;
			while (star1.pixelInset.height < height2)
			{
				inset1 = star1.pixelInset;
				inset1.width += 30f;
				inset1.height += 30f;
				star1.pixelInset = inset1;
				yield return null;
			}
			inset1 = star1.pixelInset;
			inset1.width = width2;
			inset1.height = height2;
			star1.pixelInset = inset1;
		}
		if (SurvivalMedalNumber > 2 && SurvivalMedalNumber < 6)
		{
			yield return new WaitForSeconds(0.4f);
			AudioSource.PlayClipAtPoint(Star_Audio, new Vector3(0f, 0f, 0f));
			GUITexture star2 = FinalStars[2].gameObject.GetComponent<GUITexture>();
			star2.enabled = true;
			float height3 = star2.pixelInset.height;
			float width3 = star2.pixelInset.width;
			Rect inset2 = star2.pixelInset;
			inset2.width = 0f;
			inset2.height = 0f;
			star2.pixelInset = inset2;
			while (star2.pixelInset.height < height3)
			{
				inset2 = star2.pixelInset;
				inset2.width += 30f;
				inset2.height += 30f;
				star2.pixelInset = inset2;
				yield return null;
			}
			inset2 = star2.pixelInset;
			inset2.width = width3;
			inset2.height = height3;
			star2.pixelInset = inset2;
		}
		if (SurvivalMedalNumber > 5)
		{
			yield return new WaitForSeconds(0.4f);
			GUITexture platin = PlatinMedal.gameObject.GetComponent<GUITexture>();
			platin.enabled = true;
			AudioSource.PlayClipAtPoint(Star_Audio, new Vector3(0f, 0f, 0f));
			float height4 = platin.pixelInset.height;
			float width4 = platin.pixelInset.width;
			Rect insetPlatin = platin.pixelInset;
			insetPlatin.width = 0f;
			insetPlatin.height = 0f;
			platin.pixelInset = insetPlatin;
			while (platin.pixelInset.height < height4)
			{
				insetPlatin = platin.pixelInset;
				insetPlatin.width += 30f;
				insetPlatin.height += 30f;
				platin.pixelInset = insetPlatin;
				yield return null;
			}
			insetPlatin = platin.pixelInset;
			insetPlatin.width = width4;
			insetPlatin.height = height4;
			platin.pixelInset = insetPlatin;
		}
		yield return new WaitForSeconds(0.2f);
		// The record badge starts at 1700 by 425 and shrinks by 160 by 40 per frame until its
		// height is at most the saved one. For example, a saved height of 105 is reached after 8
		// frames, and then both sides are reset exactly.
		if (OldScore < Score)
		{
			GUITexture record = NewRecord.gameObject.GetComponent<GUITexture>();
			record.enabled = true;
			AudioSource.PlayClipAtPoint(HighScore_Audio, new Vector3(0f, 0f, 0f));
			float height5 = record.pixelInset.height;
			float width5 = record.pixelInset.width;
			Rect insetRecord = record.pixelInset;
			insetRecord.width = 1700f;
			insetRecord.height = 425f;
			record.pixelInset = insetRecord;
			while (record.pixelInset.height > height5)
			{
				insetRecord = record.pixelInset;
				insetRecord.width -= 160f;
				insetRecord.height -= 40f;
				record.pixelInset = insetRecord;
				yield return null;
			}
			insetRecord = record.pixelInset;
			insetRecord.height = height5;
			insetRecord.width = width5;
			record.pixelInset = insetRecord;
		}
		// Freezing time pauses scaled-time gameplay, and any WaitForSeconds still pending in other
		// coroutines does not finish while timeScale stays 0.
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Campaign end screen. After a delay of 4 s on level 1 (covering the HelpDragon dialog) or 1.5
	/// s otherwise, it checks again that the round is still won and not lost before showing
	/// anything.
	/// </summary>
	public virtual IEnumerator Win()
	{
		if (GameWin == true)
		{
			yield break;
		}
		if (LevelNumber == 1)
		{
			GameObject.Find("HelpDragon").SendMessage("Dialog2");
			yield return new WaitForSeconds(2.5f);
		}
		yield return new WaitForSeconds(1.5f);
		if (GameWin == true && GameLose != true)
		{
			InMenu = true;
			GUI_WIN.SetActive(true);
			for (int i = 0; i < GUI_WIN.transform.childCount; i++)
			{
				GUI_WIN.transform.GetChild(i).gameObject.SetActive(true);
			}
			// Training rounds skip the scoreboard, saving and the record badge, but still reveal
			// stars from the current score.
			if (!Training)
			{
				GameObject facebook = GameObject.Find("Facebook");
				for (int j = 0; j < facebook.transform.childCount; j++)
				{
					facebook.transform.GetChild(j).gameObject.SetActive(true);
				}
				GameObject.Find("Loading").GetComponent<FB_Load>().StartScoreBoardGUI("campaign", LevelNumber, Score);
			}
			Camera.main.gameObject.GetComponent<AudioSource>().volume = 0f;
			GameObject.Find("SoundPlayer").gameObject.GetComponent<AudioSource>().volume = 0f;
			foreach (AudioSource source in UnityEngine.Object.FindObjectsOfType<AudioSource>())
			{
				source.volume = 0f;
			}
			GetComponent<AudioSource>().volume = 1f;
			AudioSource.PlayClipAtPoint(Win_Audio, new Vector3(0f, 0f, 0f));
			Player.PlayerDisable = true;
			if (!Training)
			{
				SetScore();
			}
			// CountFinalScore runs alongside the star animations below.
			StartCoroutine_Auto(CountFinalScore());
			NewRecord.gameObject.GetComponent<GUITexture>().enabled = false;
			FinalStars[0].gameObject.GetComponent<GUITexture>().enabled = false;
			FinalStars[1].gameObject.GetComponent<GUITexture>().enabled = false;
			FinalStars[2].gameObject.GetComponent<GUITexture>().enabled = false;
			yield return new WaitForSeconds(0.5f);
			GUITexture star0 = FinalStars[0].gameObject.GetComponent<GUITexture>();
			star0.enabled = true;
			float height = star0.pixelInset.height;
			float width = star0.pixelInset.width;
			Rect inset0 = star0.pixelInset;
			inset0.width = 0f;
			inset0.height = 0f;
			star0.pixelInset = inset0;
			AudioSource.PlayClipAtPoint(Star_Audio, new Vector3(0f, 0f, 0f));
			while (star0.pixelInset.height < height)
			{
				inset0 = star0.pixelInset;
				inset0.width += 30f;
				inset0.height += 30f;
				star0.pixelInset = inset0;
				yield return null;
			}
			inset0 = star0.pixelInset;
			inset0.width = width;
			inset0.height = height;
			star0.pixelInset = inset0;
			yield return new WaitForSeconds(0.5f);
			// The first star always appears; the second and third depend on Score. With thresholds
			// 2000 and 3000, a score of 2500 shows two stars.
			if (Score >= Star2_Score)
			{
				AudioSource.PlayClipAtPoint(Star_Audio, new Vector3(0f, 0f, 0f));
				GUITexture star1 = FinalStars[1].gameObject.GetComponent<GUITexture>();
				star1.enabled = true;
				float height2 = star1.pixelInset.height;
				float width2 = star1.pixelInset.width;
				Rect inset1 = star1.pixelInset;
				inset1.width = 0f;
				inset1.height = 0f;
				star1.pixelInset = inset1;
				while (star1.pixelInset.height < height2)
				{
					inset1 = star1.pixelInset;
					inset1.width += 30f;
					inset1.height += 30f;
					star1.pixelInset = inset1;
					yield return null;
				}
				inset1 = star1.pixelInset;
				inset1.width = width2;
				inset1.height = height2;
				star1.pixelInset = inset1;
			}
			yield return new WaitForSeconds(0.5f);
			if (Score >= Star3_Score)
			{
				AudioSource.PlayClipAtPoint(Star_Audio, new Vector3(0f, 0f, 0f));
				GUITexture star2 = FinalStars[2].gameObject.GetComponent<GUITexture>();
				star2.enabled = true;
				float height3 = star2.pixelInset.height;
				float width3 = star2.pixelInset.width;
				Rect inset2 = star2.pixelInset;
				inset2.width = 0f;
				inset2.height = 0f;
				star2.pixelInset = inset2;
				while (star2.pixelInset.height < height3)
				{
					inset2 = star2.pixelInset;
					inset2.width += 30f;
					inset2.height += 30f;
					star2.pixelInset = inset2;
					yield return null;
				}
				inset2 = star2.pixelInset;
				inset2.width = width3;
				inset2.height = height3;
				star2.pixelInset = inset2;
			}
			yield return new WaitForSeconds(0.2f);
			if (!Training && OldScore < Score)
			{
				GUITexture record = NewRecord.gameObject.GetComponent<GUITexture>();
				record.enabled = true;
				AudioSource.PlayClipAtPoint(HighScore_Audio, new Vector3(0f, 0f, 0f));
				float height4 = record.pixelInset.height;
				float width4 = record.pixelInset.width;
				Rect insetRecord = record.pixelInset;
				insetRecord.width = 1700f;
				insetRecord.height = 425f;
				record.pixelInset = insetRecord;
				while (record.pixelInset.height > height4)
				{
					insetRecord = record.pixelInset;
					insetRecord.width -= 160f;
					insetRecord.height -= 40f;
					record.pixelInset = insetRecord;
					yield return null;
				}
				insetRecord = record.pixelInset;
				insetRecord.height = height4;
				insetRecord.width = width4;
				record.pixelInset = insetRecord;
			}
			Time.timeScale = 0f;
		}
	}

	/// <summary>
	/// Saves the round and fills the end-screen texts. In both branches the old best is shown and
	/// copied to OldScore before setLevelScore stores the new score, so the record check compares
	/// against the previous value.
	/// </summary>
	public virtual void SetScore()
	{
		if (SurvivalMode)
		{
			GameDataManagerComponent.Coins = GameDataManagerComponent.Coins + LevelCoin;
			GameObject.Find("FinalHighScore").GetComponent<GUIText>().text = GameDataManagerComponent.getLevelScore(LevelNumber, "survival").ToString();
			GameObject.Find("CoinNum").GetComponent<GUIText>().text = " " + LevelCoin;
			OldScore = GameDataManagerComponent.getLevelScore(LevelNumber, "survival");
			GameDataManagerComponent.setLevelScore(LevelNumber, Score, "survival");
		}
		else
		{
			// With thresholds 2000 and 3000, a score of 3200 saves 3 stars, 2500 saves 2, and
			// anything lower, including 0, saves 1.
			if (Score >= Star3_Score)
			{
				GameDataManagerComponent.setLevelCampaignStar(LevelNumber, 3);
			}
			else if (Score >= Star2_Score)
			{
				GameDataManagerComponent.setLevelCampaignStar(LevelNumber, 2);
			}
			else
			{
				GameDataManagerComponent.setLevelCampaignStar(LevelNumber, 1);
			}
			GameDataManagerComponent.Coins = GameDataManagerComponent.Coins + LevelCoin;
			GameObject.Find("FinalHighScore").GetComponent<GUIText>().text = GameDataManagerComponent.getLevelScore(LevelNumber).ToString();
			GameObject.Find("CoinNum").GetComponent<GUIText>().text = " " + LevelCoin;
			OldScore = GameDataManagerComponent.getLevelScore(LevelNumber);
			GameDataManagerComponent.setLevelScore(LevelNumber, Score);
		}
	}

	/// <summary>
	/// Runs only when the saved survival level count is below LevelNumber + 1. It slides the
	/// NextLevel graphic right by 30 per frame to Screen.width / 4.8 minus half its width, holds
	/// for 2 s, then slides it left past -500 and hides it. While time is frozen the loops wait a
	/// frame without moving. Example: on a 960 px screen with a 200 px wide graphic, the target x
	/// is 200 - 100 = 100.
	/// </summary>
	public virtual IEnumerator NextLevelAvailableSurvival()
	{
		if (GameDataManagerComponent.LevelCountSurvival < LevelNumber + 1)
		{
			yield return new WaitForSeconds(3f);
			GUITexture nextLevelGUI = GameObject.Find("NextLevel").GetComponent<GUITexture>();
			nextLevelGUI.enabled = true;
			float pos = (float)Screen.width / 4.8f - nextLevelGUI.pixelInset.width / 2f;
			Rect inset;
			while (nextLevelGUI.pixelInset.x < pos)
			{
				if (Time.timeScale == 0f)
				{
					yield return null;
					continue;
				}
				inset = nextLevelGUI.pixelInset;
				inset.x = nextLevelGUI.pixelInset.x + 30f;
				nextLevelGUI.pixelInset = inset;
				yield return null;
			}
			inset = nextLevelGUI.pixelInset;
			inset.x = pos;
			nextLevelGUI.pixelInset = inset;
			yield return new WaitForSeconds(2f);
			while (nextLevelGUI.pixelInset.x > -500f)
			{
				if (Time.timeScale == 0f)
				{
					yield return null;
					continue;
				}
				inset = nextLevelGUI.pixelInset;
				inset.x = nextLevelGUI.pixelInset.x - 30f;
				nextLevelGUI.pixelInset = inset;
				yield return null;
			}
			nextLevelGUI.gameObject.GetComponent<GUITexture>().enabled = false;
		}
	}

	/// <summary>
	/// Stores the medal and saves it for this level at once. SurvaivalMenu reads it 0.1 s after
	/// opening, so a value set after that is saved but not shown.
	/// </summary>
	public virtual void SurvivalMedal(int MedalNumber)
	{
		SurvivalMedalNumber = MedalNumber;
		GameDataManagerComponent.setSurvivalMedal(LevelNumber, SurvivalMedalNumber);
	}

	/// <summary>
	/// Counts the shown final score up by one step per frame, with the step chosen from Score, and
	/// stops one step short before writing the exact value. Example: Score 2550 uses step 100,
	/// shows 100 through 2500 over 25 frames, then 2550. A score no larger than the step skips the
	/// loop.
	/// </summary>
	public virtual IEnumerator CountFinalScore()
	{
		GameObject FS = GameObject.Find("FinalScore");
		int CountedScore = 0;
		GetComponent<AudioSource>().clip = CuntScore_Audio;
		if (Score == 0)
		{
			CountedScore = 0;
			FS.GetComponent<GUIText>().text = CountedScore.ToString();
		}
		else
		{
			int CountStep = 0;
			if (Score < 30000)
			{
				if (Score < 10000)
				{
					CountStep = 100;
				}
				else
				{
					CountStep = 200;
				}
			}
			else if (Score < 100000)
			{
				CountStep = 1000;
			}
			else if (Score < 250000)
			{
				CountStep = 2000;
			}
			else
			{
				CountStep = 4000;
			}
			while (CountedScore < Score - CountStep)
			{
				// Restarts the counting clip whenever it stops while the count is still running.
				if (!GetComponent<AudioSource>().isPlaying)
				{
					GetComponent<AudioSource>().Play();
				}
				CountedScore += CountStep;
				FS.GetComponent<GUIText>().text = CountedScore.ToString();
				yield return null;
			}
			CountedScore = Score;
			FS.GetComponent<GUIText>().text = CountedScore.ToString();
		}
	}

	/// <summary>
	/// Campaign lose screen; in survival mode it hands over to SurvaivalMenu instead. It shows the
	/// menu, mutes all sources and plays the lose clip on this object, then pauses time 0.1 s
	/// later.
	/// </summary>
	public virtual IEnumerator Lose()
	{
		if (SurvivalMode)
		{
			StartCoroutine_Auto(SurvaivalMenu());
			yield break;
		}
		if (GameLose == true && InMenu == true)
		{
			yield break;
		}
		GameLose = true;
		yield return new WaitForSeconds(1f);
		InMenu = true;
		GUI_Lose.SetActive(true);
		for (int i = 0; i < GUI_Lose.transform.childCount; i++)
		{
			GUI_Lose.transform.GetChild(i).gameObject.SetActive(true);
		}
		Camera.main.gameObject.GetComponent<AudioSource>().volume = 0f;
		GameObject.Find("SoundPlayer").gameObject.GetComponent<AudioSource>().volume = 0f;
		foreach (AudioSource source in UnityEngine.Object.FindObjectsOfType<AudioSource>())
		{
			source.volume = 0f;
		}
		GetComponent<AudioSource>().volume = 1f;
		GetComponent<AudioSource>().PlayOneShot(Lose_Audio);
		Player.PlayerDisable = true;
		yield return new WaitForSeconds(0.1f);
		Time.timeScale = 0f;
	}

	public virtual void Show_Score(Vector3 Pos)
	{
		// Scoring is ignored once the round is won or lost, so the final score stays fixed while
		// the end screen counts and saves it.
		if (!GameWin && !GameLose)
		{
			Score += 100;
			UnityEngine.Object.Instantiate(Score100, Pos, Quaternion.identity);
		}
	}

	public virtual void Show_Score_Negativ(Vector3 Pos)
	{
		// The -500 popup always spawns while the round runs, but points are taken only while
		// Health is 3 or less, and the score is clamped at 0. For example, a score of 300 becomes
		// 0.
		if (!GameWin && !GameLose)
		{
			UnityEngine.Object.Instantiate(Score500_Negativ, Pos, Quaternion.identity);
			if (Health <= 3)
			{
				Score -= 500;
				if (Score < 0)
				{
					Score = 0;
				}
			}
		}
	}

	public virtual void Show_Score_Negativ1000(Vector3 Pos)
	{
		if (!GameWin && !GameLose)
		{
			UnityEngine.Object.Instantiate(Score1000_Negativ, Pos, Quaternion.identity);
			if (Health <= 3)
			{
				Score -= 1000;
				if (Score < 0)
				{
					Score = 0;
				}
			}
		}
	}

	public virtual void Show_Score500(Vector3 Pos2)
	{
		if (!GameWin && !GameLose)
		{
			Score += 500;
			UnityEngine.Object.Instantiate(Score500, Pos2, Quaternion.identity);
		}
	}

	public virtual void SurvivalScoreNegativ(Vector3 Pos2)
	{
		// Survival penalty of 5000, applied whatever the Health value and clamped at 0.
		if (!GameWin && !GameLose)
		{
			UnityEngine.Object.Instantiate(Score5000_Negativ, Pos2, Quaternion.identity);
			Score -= 5000;
			if (Score < 0)
			{
				Score = 0;
			}
		}
	}

	public virtual void ImpactFxShow(Vector3 Pos)
	{
		UnityEngine.Object.Instantiate(ImpactEffect, Pos, Quaternion.identity);
	}

	public virtual void CoinCreator(Vector3 Pos2)
	{
		// Each new coin gets a downward push of 120 on the y axis right after spawning.
		Transform coin = (Transform)UnityEngine.Object.Instantiate(this.Coin, Pos2, Quaternion.identity);
		coin.GetComponent<Rigidbody>().AddForce(0f, -120f, 0f);
	}

	/// <summary>
	/// Counts overlapping magnet pickups so the effect stays on until the last one ends. With a 15
	/// s wait, pickups at 0 s and 10 s keep it visible until 25 s.
	/// </summary>
	public virtual IEnumerator BonusSuckerSet()
	{
		BonusSucker++;
		GameObject.Find("MagnetEffect").GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds(BonusMagnetWait);
		BonusSucker--;
		if (BonusSucker <= 0)
		{
			GameObject.Find("MagnetEffect").GetComponent<Renderer>().enabled = false;
		}
	}

	public virtual void BonusShieldSet()
	{
		// Each pickup adds shield layers and schedules one BonusShieldDown 45 s later. With
		// PowerShield, a pickup while unshielded adds two layers, so one layer is still left when
		// its timer runs out.
		if (PowerShield)
		{
			if (BonusShield == 0)
			{
				BonusShield += 2;
			}
			else
			{
				BonusShield++;
			}
		}
		else
		{
			BonusShield++;
		}
		GameObject.Find("Sheild_Effect").GetComponent<Renderer>().enabled = true;
		GameObject.Find("Sheild_Effect").GetComponent<Collider>().enabled = true;
		Invoke("BonusShieldDown", 45f);
	}

	public virtual void BonusShieldDown()
	{
		// Removes one layer; at zero or below, the count is reset to 0 and the effect's renderer
		// and collider are turned off.
		BonusShield--;
		if (BonusShield <= 0)
		{
			BonusShield = 0;
			GameObject.Find("Sheild_Effect").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Sheild_Effect").GetComponent<Collider>().enabled = false;
		}
	}

	public virtual void BonusShieldOff()
	{
		// CancelInvoke by name drops every pending BonusShieldDown. The count then falls to one
		// layer when PowerShield is set and more than one remains, and to none otherwise; the
		// effect is hidden only at zero.
		CancelInvoke("BonusShieldDown");
		if (PowerShield)
		{
			if (BonusShield > 1)
			{
				BonusShield = 1;
			}
			else
			{
				BonusShield = 0;
			}
		}
		else
		{
			BonusShield = 0;
		}
		if (BonusShield == 0)
		{
			GameObject.Find("Sheild_Effect").GetComponent<Renderer>().enabled = false;
			GameObject.Find("Sheild_Effect").GetComponent<Collider>().enabled = false;
		}
	}

	public virtual IEnumerator BonusFriendSet()
	{
		// After a 0.3 s delay, adds one friend bonus and sends Come to the object named Friend.
		yield return new WaitForSeconds(0.3f);
		BonusFriend++;
		GameObject friend = null;
		friend = GameObject.Find("Friend");
		friend.SendMessage("Come");
	}
}
