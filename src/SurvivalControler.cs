/*
 * Drives a survival mode by polling score and elapsed time in Update. Passing a score threshold
 * spawns a heart, sucker or shield bonus through Create, and each threshold then moves up by its
 * range. Time offsets from FirstLevelTime spawn one-off bombs, a repeating bomb and repeating
 * enemy waves. StartFaz2 to StartFaz7 set the static Faz and reconfigure the object found as
 * GeneraterBigTimer through SendMessage. Medals shows the next medal in a fixed order. Start must
 * run before Update, because it fills the threshold bases and looks up the scene objects that
 * Update and the coroutines use.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SurvivalControler : MonoBehaviour
{
	private int FirstLevelTime;

	private bool NextLevelAvailable;

	private bool BronzeMedalAvailable;

	private bool SilverMedalAvailable;

	private bool GoldMedalAvailable;

	private bool Gold2MedalAvailable;

	private bool Gold3MedalAvailable;

	private bool PlatinMedalAvailable;

	private GameObject BronzeMedal;

	private GameObject SilverMedal;

	private GameObject GoldMedal;

	private GameObject Gold2Medal;

	private GameObject Gold3Medal;

	private GameObject PlatinMedal;

	public Transform GeneratorPosation_H;

	public Transform GeneratorPosation_M;

	public Transform GeneratorPosation_S;

	public Transform GeneratorPosation_B;

	public GameObject BonusHeart;

	public GameObject BonusSucker;

	public GameObject BonusShield;

	public GameObject EnemyBomb;

	public GameObject EnemyBomb_StartFaz3;

	public GameObject EnemyBomb_StartFaz4;

	public GameObject EnemyBomb_StartFaz5;

	public GameObject EnemyBomb_StartFaz6;

	public GameObject EnemyBomb_StartFaz7;

	public bool Heart = true;

	public bool Sucker = true;

	public bool Shield = true;

	public bool Bomb = true;

	public int HeartScoreRange = 18000;

	public int ShieldScoreRange = 11000;

	public int SukerScoreRange = 20000;

	public int BronzBombTime = 150;

	public int SilverBombTime = 330;

	public int GoldBombTme = 510;

	public int Gold2BombTime = 690;

	public int Gold3BombTime = 870;

	private int Faz7Time;

	public int BombTime = 1230;

	public int BombTimeRange = 180;

	public GameObject EnemyBigGenerator;

	public int WaveTime = 240;

	public int WaveTimeRepeat = 300;

	private GameObject GenerateTimer;

	private GameObject GenerateBigTimer;

	private int HeartScoreBase;

	private int SukerScoreBase;

	private int ShieldScoreBase;

	private int BombTimeBase;

	private int minutes;

	private int seconds;

	private int fraction;

	public int MaxGenrate = 170;

	[NonSerialized]
	public static int MaxNumberGenrate = 170;

	[NonSerialized]
	public static int Faz = 1;

	private GUIText MyScore;

	private Vector3 MyScoreScale;

	private GUIText _time;

	public Vector2 BonusGravity = new Vector2(0f, 0f);

	public float BonusWait;

	public float BonusRange = 1f;

	public virtual void  Start()
	{
		// The Range fields stay fixed as step sizes while these Base copies advance after each
		// spawn.
		HeartScoreBase = HeartScoreRange;
		SukerScoreBase = SukerScoreRange;
		ShieldScoreBase = ShieldScoreRange;
		BombTimeBase = BombTime;
		// This is a static copy. StartFaz3 divides it and StartFaz4 restores it from MaxGenrate.
		MaxNumberGenrate = MaxGenrate;
		GenerateTimer = GameObject.Find("GeneraterTimer");
		GenerateBigTimer = GameObject.Find("GeneraterBigTimer");
		_time = GameObject.Find("Time").GetComponent<GUIText>();
		// Truncated to whole seconds. Every timed check in Update compares FirstLevelTime plus an
		// offset against Time.time.
		FirstLevelTime = (int)Time.time;
		Faz = 1;
		// With the default Gold3BombTime of 870, the platinum bomb falls due at 1050 s.
		Faz7Time = Gold3BombTime + 180;
		BronzeMedal = GameObject.Find("BronzeMedal");
		SilverMedal = GameObject.Find("SilverMedal");
		GoldMedal = GameObject.Find("GoldMedal");
		Gold2Medal = GameObject.Find("2GoldMedal");
		Gold3Medal = GameObject.Find("3GoldMedal");
		PlatinMedal = GameObject.Find("PlatinMedal");
		minutes = 0;
		seconds = 0;
		_time.text = "0";
		MyScore = GameObject.Find("Score").GetComponent<GUIText>();
		MyScoreScale = MyScore.transform.localScale;
	}

	public virtual void  Update()
	{
		// Example with the default 18000: once the score exceeds 18000 the base becomes 36000. The
		// base advances even when the Health check below blocks the spawn, so a skipped heart is
		// not retried.
		if (GameControler.Score > HeartScoreBase && Heart) {			
			HeartScoreBase += HeartScoreRange;
			if (GameControler.Health > -1) {
				Create(BonusHeart, GeneratorPosation_H.position);
				StartCoroutine_Auto(ScoreEffect());
			}
		}
		if (GameControler.Score > SukerScoreBase && Sucker) {
			SukerScoreBase += SukerScoreRange;
			// The sucker bonus is spawned only while GameControler.BonusSucker is below 1, but its
			// threshold advances either way.
			if (GameControler.BonusSucker < 1) {
				Create(BonusSucker, GeneratorPosation_M.position);
				StartCoroutine_Auto(ScoreEffect());
			}
		}
		if (GameControler.Score > ShieldScoreBase && Shield) {
			ShieldScoreBase += ShieldScoreRange;
			Create(BonusShield, GeneratorPosation_S.position);
			StartCoroutine_Auto(ScoreEffect());
		}
		// brązowa bomba
		if (FirstLevelTime + BronzBombTime < Time.time) {
			// Pushing the offset 90000 s ahead makes this bomb effectively fire once. The next
			// four bombs use the same pattern.
			BronzBombTime += 90000;
			Instantiate(EnemyBomb, new Vector3(GeneratorPosation_B.position.x + UnityEngine.Random.Range(-BonusRange, BonusRange), GeneratorPosation_B.position.y + UnityEngine.Random.Range(0f, BonusRange), GeneratorPosation_B.position.z), Quaternion.identity);
		}
		//srebrna bomba
		if (FirstLevelTime + SilverBombTime < Time.time) {
			SilverBombTime += 90000;
			Instantiate(EnemyBomb_StartFaz3, new Vector3(GeneratorPosation_B.position.x + UnityEngine.Random.Range(-BonusRange, BonusRange), GeneratorPosation_B.position.y + UnityEngine.Random.Range(0f, BonusRange), GeneratorPosation_B.position.z), Quaternion.identity);
		}
		//złota bomba
		if (FirstLevelTime + GoldBombTme < Time.time)
		{
			GoldBombTme += 90000;
			Instantiate(EnemyBomb_StartFaz4, new Vector3(GeneratorPosation_B.position.x + UnityEngine.Random.Range(-BonusRange, BonusRange), GeneratorPosation_B.position.y + UnityEngine.Random.Range(0f, BonusRange), GeneratorPosation_B.position.z), Quaternion.identity);
		}
		// zloto 2 bomba
		if (FirstLevelTime + Gold2BombTime < Time.time) 
		{
			Gold2BombTime += 90000;
			Instantiate(EnemyBomb_StartFaz5, new Vector3(GeneratorPosation_B.position.x + UnityEngine.Random.Range(-BonusRange, BonusRange), GeneratorPosation_B.position.y + UnityEngine.Random.Range(0f, BonusRange), GeneratorPosation_B.position.z), Quaternion.identity);
		}

		//złoto 3 bomba
		if (FirstLevelTime + Gold3BombTime < Time.time) 
		{
			Gold3BombTime += 90000;
			Instantiate(EnemyBomb_StartFaz6, new Vector3(GeneratorPosation_B.position.x + UnityEngine.Random.Range(-BonusRange, BonusRange), GeneratorPosation_B.position.y + UnityEngine.Random.Range(0f, BonusRange), GeneratorPosation_B.position.z), Quaternion.identity);
		}
		
		// platinowa bomba
		if (FirstLevelTime + Faz7Time < Time.time) {
			Faz7Time += 90000;
			Instantiate(EnemyBomb_StartFaz7, new Vector3(GeneratorPosation_B.position.x + UnityEngine.Random.Range(-BonusRange, BonusRange), GeneratorPosation_B.position.y + UnityEngine.Random.Range(0f, BonusRange), GeneratorPosation_B.position.z), Quaternion.identity);
		}

		//normalna bomba
		if (FirstLevelTime + BombTimeBase < Time.time)
		{	
			// Unlike the one-off bombs, this one repeats. With the defaults it first fires at 1230
			// s and then every 180 s.
			BombTimeBase += BombTimeRange;
			Instantiate(EnemyBomb, new Vector3(GeneratorPosation_B.position.x + UnityEngine.Random.Range(-BonusRange, BonusRange), GeneratorPosation_B.position.y + UnityEngine.Random.Range(0f, BonusRange), GeneratorPosation_B.position.z), Quaternion.identity);
		}
		//spawn 60 wrogów
		if (FirstLevelTime + WaveTime < Time.time)
		{			
			// With the defaults, waves start at 240, 540, 840 s and so on, each asking
			// GeneraterTimer for 60.
			WaveTime += WaveTimeRepeat;
			GenerateTimer.SendMessage("GenerateEnable", 60);			
		}
		// timer
		if (!GameControler.GameLose)
		{
			// The display uses Time.timeSinceLevelLoad rather than FirstLevelTime, and it freezes
			// once GameLose is set. Example: 125 s shows "02:05".
			minutes = ((int)(Time.timeSinceLevelLoad) / 60);
			seconds = ((int)(Time.timeSinceLevelLoad) % 60);
			_time.text = (minutes.ToString("00") + ":" + seconds.ToString("00"));
		}
	}

	public virtual void Create( GameObject prefab, Vector3 Pos )
	{
		// The spawn point is jittered sideways by up to BonusRange either way, but only upward
		// vertically. The bombs in Update use the same offset.
		GameObject create = (GameObject)Instantiate(prefab, new Vector3(Pos.x + UnityEngine.Random.Range(-BonusRange, BonusRange), Pos.y + UnityEngine.Random.Range(0f, BonusRange), Pos.z), Quaternion.identity);		
		Vector3 angles = create.transform.eulerAngles;
		// Every bonus is forced to -90 degrees on x, whatever the prefab's rotation.
		angles.x = -90;
		create.transform.eulerAngles = angles;
		create.SendMessage("AddForces",BonusGravity);
		create.SendMessage("AddOption", new Vector3(0.1f, BonusWait, 0));
	}
	
	/// <summary>
	/// The medal's inset is set to 1700 by 1700 and then shrinks by 120 per frame until it reaches
	/// its old height. Example: with an old height of 200, it takes 13 frames to reach 140, then
	/// snaps to 200 square. After three seconds the medal fades 0.02 alpha per frame until alpha
	/// goes below 0, and is then hidden.
	/// </summary>
	public virtual IEnumerator  MedalShow( GameObject Medal, int MedalNumber )
	{	
		GameObject.Find("GameControler").SendMessage("SurvivalMedal", MedalNumber);
		Medal.gameObject.GetComponent<GUITexture>().enabled = true;
		float Old_Nr_Pi = Medal.gameObject.GetComponent<GUITexture>().pixelInset.height;	
		
		Rect inset = Medal.gameObject.GetComponent<GUITexture>().pixelInset;
		inset.width = 1700;
		inset.height = 1700;
		Medal.gameObject.GetComponent<GUITexture>().pixelInset = inset;
		// Width is shrunk in step, but only height is tested, and afterwards both are set to the
		// old height.
		while (Medal.gameObject.GetComponent<GUITexture>().pixelInset.height > Old_Nr_Pi) {
			inset = Medal.gameObject.GetComponent<GUITexture>().pixelInset;
			inset.width -= 120;
			inset.height -= 120;
			Medal.gameObject.GetComponent<GUITexture>().pixelInset = inset;
			yield return 0;
		}
		inset = Medal.gameObject.GetComponent<GUITexture>().pixelInset;
		inset.width = Old_Nr_Pi;
		inset.height = Old_Nr_Pi;
		Medal.gameObject.GetComponent<GUITexture>().pixelInset = inset;
		yield return new WaitForSeconds(3);
		while (Medal.gameObject.GetComponent<GUITexture>().color.a >= 0) {			
			Color medalColor = Medal.gameObject.GetComponent<GUITexture>().color;
			medalColor.a -= 0.02f;
			Medal.gameObject.GetComponent<GUITexture>().color = medalColor;
			yield return 0;
		}
		Medal.gameObject.GetComponent<GUITexture>().enabled = false;
	}
	
	public virtual void  NextLevel()
	{	
		GameObject.Find("GameControler").SendMessage("NextLevelAvailableSurvival");
	}
	
	public virtual void  StartFaz2()
	{	
		Faz = 2;
	}
	
	public virtual void  StartFaz3()
	{		
		Faz = 3;
		// This is integer division, so the default 170 becomes 28.
		MaxNumberGenrate = MaxNumberGenrate / 6;
		GenerateBigTimer.SendMessage("SetOption", new Vector4(4, -4, 250, 8));
		GenerateBigTimer.SendMessage("GenerateEnable", 1);
		
	}
	
	public virtual IEnumerator  StartFaz4()
	{
		Faz = 4;
		GenerateBigTimer.SendMessage("GenerateDisable");
		// Every object tagged Generator_S receives StopGenerate with 25 before the burst of big
		// enemies.
		GameObject[] Gen_S = GameObject.FindGameObjectsWithTag("Generator_S");
		{
			int i = 0;
			GameObject[] generators = Gen_S;
			int count = generators.Length;
			for(; i < count; ++i)
			{
				GameObject enemy_Generate = generators[i];
				enemy_Generate.SendMessage("StopGenerate", 25);
			}
		}
		yield return new WaitForSeconds(1);
		EnemyBigGenerator.SendMessage("Create");
		EnemyBigGenerator.SendMessage("Create");
		EnemyBigGenerator.SendMessage("Create");
		// Three Create messages go out at once, then seven more 1.3 s apart, so ten in about 9.1 s
		// before the generation cap is restored.
		int N = 7;
		int T = 0;
		while( T < N ) {
			T++;
			yield return new WaitForSeconds( 1.3f );
			EnemyBigGenerator.SendMessage("Create");			
		}
		MaxNumberGenrate = MaxGenrate;
		GenerateBigTimer.SendMessage("SetOption", new Vector4(5, -5, 300, 25));
		GenerateBigTimer.SendMessage("GenerateEnable", 2);
	}
	
	public virtual IEnumerator  StartFaz5()
	{
		Faz = 5;
		GenerateBigTimer.SendMessage("GenerateDisable");
		// The short wait puts the re-enable in a later frame than the disable. StartFaz6 and
		// StartFaz7 do the same with other options.
		yield return new WaitForSeconds( 0.1f );		
		GenerateBigTimer.SendMessage("SetOption", new Vector4(4, -4, 250, 25));
		GenerateBigTimer.SendMessage("GenerateEnable", 1);
	}
	
	public virtual IEnumerator  StartFaz6()
	{
		Faz = 6;
		GenerateBigTimer.SendMessage("GenerateDisable");
		yield return new WaitForSeconds( 0.1f ); 
		GenerateBigTimer.SendMessage("SetOption", new Vector4(5, -5, 300, 25));
		GenerateBigTimer.SendMessage("GenerateEnable", 2);
	}
	
	public virtual IEnumerator  StartFaz7()
	{
		Faz = 7;
		GenerateBigTimer.SendMessage("GenerateDisable");
		yield return new WaitForSeconds( 0.1f );		
		GenerateBigTimer.SendMessage("SetOption", new Vector4(5, -5, 300, 8));
		GenerateBigTimer.SendMessage("GenerateEnable", 2);
	}
	
	public virtual void  Medals()
	{	
		// NextLevel is sent only on the first call to Medals.
		if (NextLevelAvailable == false) {
		 	NextLevel();
			NextLevelAvailable = true;
		}
		// Each call shows only the first medal not yet shown, from bronze through platinum,
		// numbered 1 to 6. After six calls nothing more is shown.
		if (BronzeMedalAvailable == false) {
			StartCoroutine_Auto( MedalShow(BronzeMedal, 1) );
			BronzeMedalAvailable = true;
		}
		else if (SilverMedalAvailable == false) {
			StartCoroutine_Auto( MedalShow(SilverMedal, 2) );
			SilverMedalAvailable = true;
		}
		else if (GoldMedalAvailable == false) {
			StartCoroutine_Auto( MedalShow(GoldMedal, 3) );
			GoldMedalAvailable = true;
		}
		else if (Gold2MedalAvailable == false) {
			StartCoroutine_Auto( MedalShow(Gold2Medal, 4) );
			Gold2MedalAvailable = true;
		}
		else if (Gold3MedalAvailable == false) {
			StartCoroutine_Auto( MedalShow(Gold3Medal, 5) );
			Gold3MedalAvailable = true;
		}
		else if (PlatinMedalAvailable == false) {
			StartCoroutine_Auto( MedalShow(PlatinMedal, 6) );
			PlatinMedalAvailable = true;
		}
	}
	
	public virtual IEnumerator  ScoreEffect()
	{
		// Color.red has green 0, so at 0.05 per frame the loop runs about 21 frames. The total
		// shrink (about 0.21 in y) slightly exceeds the 0.2 bump.
		MyScore.material.color = Color.red;
		MyScore.transform.localScale = MyScore.transform.localScale + new Vector3(0.1f, 0.2f, 0);
		while (MyScore.material.color.g <= 1) {
			MyScore.transform.localScale = MyScore.transform.localScale - new Vector3(0.005f, 0.01f, 0);
			Color scoreColor = MyScore.material.color;
			scoreColor.g += 0.05f;
			scoreColor.b += 0.05f;
			MyScore.material.color = scoreColor;
			yield return 0;
		}
		// The scale is restored from the value saved in Start rather than by undoing the steps, so
		// overlapping runs still end at the original size.
		MyScore.transform.localScale = MyScoreScale;
	}
}
