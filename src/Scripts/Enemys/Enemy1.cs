/*
 * Drives one falling enemy from spawn to death. Start counts it in the shared GameControler.Enemys
 * total and finds the controller and sound objects by name. Each Update damps its spin, applies
 * the force set by AddForces, clamps speed to MaxSpeed and, while it is on screen, picks random
 * idle clips. The collision and trigger handlers decide when it dies and send sound, score and
 * coin messages by name, and each death goes through Enemy_Die, which lowers the shared count and
 * destroys the object.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Enemy1 : MonoBehaviour {
	/// <summary>
	/// Upward speed a balloon hit must exceed to kill this enemy; for example 2.0 kills and 1.8
	/// does not.
	/// </summary>
	public float ImpactForce = 1.85f;
	private bool Anim = false;
	public tk2dAnimatedSprite animSprite;
	private int Rand = 1;
	private bool Push = false;
	private bool Die = false;
	/// <summary>
	/// Force_X and Force_Y are the constant force added each Update; Force_Y is divided by 1.4
	/// first, so the default -0.1 pushes down by about 0.071.
	/// </summary>
	private float Force_Y = -0.1f;
	private float Force_X = 0f;
	private GameObject Game_Controler;
	private GameObject Sound_Player;
	/// <summary>
	/// Scales the pull toward EnemyGravity triggers: 1.5 × 1.8 = 2.7 by default, and 15 after
	/// touching a Trigger raises it to 10.
	/// </summary>
	private float ContactGravity = 1.8f;
	private bool FastDie = true;
	/// <summary>
	/// Negative speed limit: vertical velocity is kept at or above it and horizontal speed within
	/// plus or minus its size; AddForces overwrites it with Gravity.z.
	/// </summary>
	private float MaxSpeed = -3f;
	private float FallOfVel = 0f;
	private Rigidbody Body;
	private Renderer _Renderer;
	void Awake () {
		animSprite = GetComponent<tk2dAnimatedSprite>();
	}
	void Start () {
		Body = GetComponent<Rigidbody>();
		_Renderer = GetComponent<Renderer>();
		// Every enemy adds one to the shared static count on Start, and each Enemy_Die path
		// subtracts one; Update reads the count to clear the remaining enemies late in a wave.
		GameControler.Enemys ++;
		Game_Controler = GameObject.Find("GameControler");
		Sound_Player = GameObject.Find("SoundPlayer");
	}
	//---------------------------
	IEnumerator SpeedFallOff (float wait){
		// After the delay, each frame eases x velocity toward zero with a Lerp factor of deltaTime
		// and nudges y down by 0.005, until x is within 0.05 of zero; it then halves y.
		yield return new WaitForSeconds(wait);
		while(Body.velocity.x > 0.05f || Body.velocity.x < -0.05f){
			Vector3 _vel = Body.velocity;
			_vel.x = Mathf.Lerp(Body.velocity.x, 0f, Time.deltaTime);
			Body.velocity = _vel;
			_vel = Body.velocity;
			_vel.y -= 0.005f;
			Body.velocity = _vel;
			yield return null;
		}
		Vector3 _endVel = Body.velocity;
		_endVel.y /= 2;
		Body.velocity = _endVel;
	}
	//--------------------------
	IEnumerator AddScale(Vector2 Scale){
		// Scale.x is the growth per frame added to both x and y, and Scale.y is the target x
		// scale; (0.1, 2) from scale 1 takes ten frames.
		while(transform.localScale.x < Scale.y){
			Vector3 _scale = transform.localScale;
			_scale.x += Scale.x;
			transform.localScale = _scale;
			_scale = transform.localScale;
			_scale.y += Scale.x;
			transform.localScale = _scale;
			yield return null;
		}
	}
	//--------------------------
	void AddSin (Vector3 Sin) {}
	//--------------------------
	void AddForces (Vector3 Gravity) {
		// Gravity packs three settings: the x and y force, and z as the speed limit.
		Force_X = Gravity.x;
		Force_Y = Gravity.y;
		MaxSpeed = Gravity.z;
	}
	//--------------------------
	void FastKillOff () {
		FastDie = false;
	}
	//---------------------------
	void Update () {
		if (Time.timeScale == 0) return;
		//----- TIme ----
		if (GameControler.TimeBonusShow) {
			// While the time-bonus flag is set, velocity is divided by four every frame and
			// TimeBack clears the flag after one second.
			Body.velocity = Body.velocity / 4;
			StartCoroutine(TimeBack());
		}
		//-----------
		Body.angularVelocity =	Body.angularVelocity / 1.5f;
		Body.AddForce (new Vector3 (Force_X,  Force_Y / 1.4f, 0));
		// A fall faster than the limit snaps to just inside it: with MaxSpeed -3, a y velocity of
		// -5 becomes -2.9.
		if (!(Body.velocity.y >= MaxSpeed)) {
			Vector3 _vel = Body.velocity;
			_vel.y = MaxSpeed + 0.1f;
			Body.velocity = _vel;
		}
		if (!(Body.velocity.x >= 0)) if (!(Body.velocity.x >= MaxSpeed)) {
			Vector3 _vel = Body.velocity;
			_vel.x = MaxSpeed + 0.1f;
			Body.velocity = _vel;
		}
		// Rightward speed uses the mirrored limit: with MaxSpeed -3, an x velocity above 3 becomes
		// 2.9.
		if (!(Body.velocity.x <= 0)) if (!(Body.velocity.x <= Mathf.Abs (MaxSpeed))) {
			Vector3 _vel = Body.velocity;
			_vel.x = Mathf.Abs (MaxSpeed) - 0.1f;
			Body.velocity = _vel;
		}
		
		// Once generation is final and six or fewer enemies remain, off-screen ones above y 3.5
		// die; with three or fewer remaining, every live one dies.
		if( GameControler.Enemys <= 6  &&  GameControler.GeneratFinal   ) {
			if(!_Renderer.isVisible){
				if(!(transform.position.y <= 3.5f) && !Die)StartCoroutine(Enemy_Die());}
			if( GameControler.Enemys <= 3   && !Die )  StartCoroutine(Enemy_Die());
		}
		
		//------------------------
		if (_Renderer.isVisible) {
			if (Die) return;
			if (Push) return;
			// A new pick from 0 to 4 is made only when no clip is marked playing: 0 to 2 play idle
			// (three chances in five), and 3 and 4 play the other two clips.
			if (!Anim) Rand = Random.Range(0, 5);
			if ((Rand <= 2) && !Anim) {
				animSprite.Play("E1_Idle");
				Anim = true;
			}
			if ((Rand == 3) && !Anim) {
				animSprite.Play("E1_Pelk");
				Anim = true;
			}
			if ((Rand == 4) && !Anim) {
				animSprite.Play("E1_Look");
				Anim = true;
			}
			// Clearing Anim when the clip ends lets the next frame pick a new one.
			if (!animSprite.isPlaying()) Anim = false;
		}
	}
	//--------------------
	IEnumerator TimeBack (){
		yield return new WaitForSeconds(1f);
		GameControler.TimeBonusShow = false;
	}
	//--------------------
	IEnumerator Enemy_Push(){
		// While Push is set, Update skips the idle picker, so the push clip is not interrupted.
		Push = true;
		animSprite.Play("E1_Push");
		while( animSprite.isPlaying())yield return null;
		Push = false;
	}
	//--------------------
	IEnumerator Enemy_Die(){
		// Off-screen enemies are removed at once. Visible ones turn their collider off so they
		// take no further hits, play the death clip, and are destroyed when it stops.
		if(!_Renderer.isVisible){
			Die = true;
			GameControler.Enemys --;
			Destroy(gameObject);
		}else{
			Die = true;
			GetComponent<Collider>().enabled = false;
			GameControler.Enemys --;
			animSprite.Play("E1_Die");
			while( animSprite.isPlaying())yield return null;
			Destroy(gameObject);
		}
	}
	//--------------------
	void OnTriggerEnter(Collider other){
		if (Die) return;
		if (other.gameObject.tag == "Trigger") {
			StartCoroutine(Enemy_Push());
			ContactGravity = 10f;
		}
		if (other.gameObject.tag == "Tir") {
			// The sound, the coin request and removal of the Tir object happen only when visible,
			// but the enemy dies either way.
			if (_Renderer.isVisible) {
				Sound_Player.SendMessage("Enemy1DieSnd");
				Game_Controler.SendMessage("CoinCreator", new Vector3 (transform.position.x, transform.position.y, -1.212721f));
				Destroy(other.gameObject);
			}
			StartCoroutine(Enemy_Die());
		}
	}
	//--------------------
	void OnCollisionEnter (Collision collision) {;
		if (collision.gameObject.tag == "DamWall" && !Die) StartCoroutine(Enemy_Die());
		if (collision.gameObject.tag == "baloon") {
			if (!(Body.velocity.y <= ImpactForce) && !Die) {
				if (_Renderer.isVisible) Sound_Player.SendMessage("Enemy1DieSnd");
				Game_Controler.SendMessage("Show_Score", new Vector3(transform.position.x, transform.position.y,transform.position.z - 5));
				Game_Controler.SendMessage("CoinCreator", new Vector3 (transform.position.x, transform.position.y, -1.212721f));
				StartCoroutine(Enemy_Die());
			}
		}
		// Untagged objects on layer 8 kill by the same rule as balloons, but with a fixed
		// threshold of 2.
		if (collision.gameObject.tag == "Untagged" && (collision.gameObject.layer == 8)) {
			if (!(Body.velocity.y <= 2f) && !Die) {
				if (_Renderer.isVisible) Sound_Player.SendMessage("Enemy1DieSnd");
				Game_Controler.SendMessage("Show_Score", new Vector3(transform.position.x, transform.position.y,transform.position.z - 5));
				Game_Controler.SendMessage("CoinCreator", new Vector3 (transform.position.x, transform.position.y, -1.212721f));
				StartCoroutine(Enemy_Die());
			}
		}
		if (collision.gameObject.tag == "Flower" && !Die) {
			// A Flower contact picks one of two sounds by the current Health value, then raises
			// the shared Health by one before dying.
			if (GameControler.Health == 2)
				Sound_Player.SendMessage("Enemy1GrundedSnd2");
			else
				Sound_Player.SendMessage("Enemy1GrundedSnd");
			Game_Controler.SendMessage("Show_Score_Negativ", new Vector3(transform.position.x, transform.position.y,transform.position.z - 5));
			Sound_Player.SendMessage("CircleFx", new Vector3(transform.position.x, transform.position.y,transform.position.z + 1));
			GameControler.Health ++;
			StartCoroutine(Enemy_Die());
		}
		if (collision.gameObject.tag == "Damager" || collision.gameObject.tag == "Pig") {
			if (!Die) {
				if (_Renderer.isVisible) Sound_Player.SendMessage("Enemy1DieSnd");
				StartCoroutine(Enemy_Die());
			}
		}
	}
	//----------------------
	void OnTriggerStay (Collider other2) {
		if (other2.gameObject.tag == "EnemyGravity") {
			// Pushes along the unit direction toward the EnemyGravity object, with a strength of
			// 1.5 × ContactGravity.
			Vector3 Dest = other2.transform.position -transform.position;
			Body.AddForceAtPosition(Dest.normalized *1.5f * ContactGravity ,transform.position);
		}
		if ((other2.gameObject.tag == "DamAreaE") || (other2.gameObject.tag == "DamAllEnemy")) {
			if (!Die) {
				if (_Renderer.isVisible) Sound_Player.SendMessage("Enemy1DieSnd");
				StartCoroutine(Enemy_Die());
			}
		}
	}
}
