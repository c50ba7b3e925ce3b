/*
 * Drives an enemy that sways sideways as it falls. AddSin sets the sway's smooth time and bounds
 * and AddForces sets a constant force, and Update shifts the rigidbody's x by the sway value on
 * top of physics each frame. Like Enemy1, it adds itself to GameControler.Enemys on Start and
 * removes itself in Enemy_Die, plays random idle clips, and reacts to tagged contacts with sound,
 * score and coin messages. Enemy_Die always plays the death clip at 1.5 times scale, whether or
 * not the enemy is visible.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class EnemyGel : MonoBehaviour {
	private bool Anim = false;
	public tk2dAnimatedSprite animSprite;
	private int Rand = 1;
	private bool Push = false;
	private bool Die = false;
	private float Force_Y = -0.1f;
	private float Force_X = 0f;
	private float Sin_change = 0f;
	private float Sin = 0f;
	private float velocity = 0f;
	private float Sin_Min = -0.5f;
	private float Sin_Max = 0.5f;
	private float Sin_Speed = 1f;
	private GameObject Game_Controler;
	private GameObject Sound_Player;
	private int SinSave = 1;
	private float ContactGravity = 1.8f;
	void Awake () {
		animSprite = GetComponent<tk2dAnimatedSprite>();
	}
	void Start () {
		GameControler.Enemys ++;
		Game_Controler = GameObject.Find("GameControler");
		Sound_Player = GameObject.Find("SoundPlayer");
	}
	//-------------------
	void AddSin (Vector3 Sin) {
		// Sin.x is the SmoothDamp smooth time, and Sin.y and Sin.z are the low and high sway
		// targets; a zero Sin.x turns swaying off in Update.
		Sin_Speed = Sin.x;
		Sin_Min = Sin.y;
		Sin_Max = Sin.z;
	}
	//--------------------------
	void AddForces (Vector2 Gravity) {
		Force_X = Gravity.x;
		Force_Y = Gravity.y;
	}
	//-----------------------
	void Update () {
		if (Time.timeScale == 0) return;
		GetComponent<Rigidbody>().centerOfMass = new Vector3(0.5f, 0.5f, 0.5f);
		//-----------------
		if (Sin_Speed != 0) {
			// The direction flips within 0.1 of each bound: below Min + 0.1 it heads for Max, and
			// above Max − 0.1 it heads for Min. With the defaults it turns near -0.4 and 0.4.
			if (!(Sin >= Sin_Min + 0.1f)) Sin_change = 0;
			if (!(Sin <= Sin_Max - 0.1f)) Sin_change = 1;
			if (Sin_change == 0) Sin = Mathf.SmoothDamp(Sin, Sin_Max, ref velocity, Sin_Speed);
			if (Sin_change == 1) Sin = Mathf.SmoothDamp(Sin, Sin_Min, ref velocity, Sin_Speed);
			Vector3 _bodyPos = GetComponent<Rigidbody>().position;
			// The sway value acts as a horizontal speed per second, divided by SinSave. SinSave is
			// only set further down in Update, so this frame uses the previous frame's value,
			// which is 3 during the time bonus.
			_bodyPos.x = GetComponent<Rigidbody>().position.x + (Sin / SinSave) * Time.deltaTime;
			GetComponent<Rigidbody>().position = _bodyPos;
		}
		//----- TIme ----
		if (GameControler.TimeBonusShow) {
			// During the time bonus, velocity is quartered every frame, sway runs at a third of
			// its speed, and TimeBack clears the flag after one second.
			GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity / 4;
			SinSave = 3;
			StartCoroutine(TimeBack());
		} else SinSave = 1;
		//-----------
		GetComponent<Rigidbody>().angularVelocity =	GetComponent<Rigidbody>().angularVelocity / 1.5f;
		GetComponent<Rigidbody>().AddForce (new Vector3 (Force_X, Force_Y, 0));
		// After generation ends and fewer than five enemies remain, any live enemy off screen
		// dies.
		if(GameControler.Enemys < 5 && GameControler.GeneratFinal ){
			if(!GetComponent<Renderer>().isVisible && !Die)	StartCoroutine(Enemy_Die());
		}
		
		//------------------------
		if (Push) return;
		if (Die) return;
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
		if (!animSprite.isPlaying()) Anim = false;
	}
	//--------------------
	IEnumerator TimeBack (){
		yield return new WaitForSeconds(1f);
		GameControler.TimeBonusShow = false;
	}
	//--------------------
	IEnumerator Enemy_Push(){
		Push = true;
		animSprite.Play("E1_Push");
		while( animSprite.isPlaying())yield return null;
		Push = false;
	}
	//--------------------
	IEnumerator Enemy_Die(){
		// Die is set and the count lowered before the clip plays, so the !Die checks elsewhere
		// stop a second death during it. The enlarged scale and disabled collider last until
		// Destroy.
		Die = true;
		GameControler.Enemys --;
		animSprite.Play("E1_Die");
		transform.localScale = transform.localScale *1.5f;
		GetComponent<Collider>().enabled = false;
		while( animSprite.isPlaying())yield return null;
		Destroy(gameObject);
	}
	//-------------------
	void OnTriggerEnter(Collider other){
		// ContactGravity here scales the pull toward balloon triggers in OnTriggerStay: 1.8 by
		// default, and 10 after a Trigger.
		if (other.gameObject.tag == "Trigger") {
			StartCoroutine(Enemy_Push());
			ContactGravity = 10f;
		}
		if (other.gameObject.tag == "Tir" && !Die) {
			if (GetComponent<Renderer>().isVisible) Sound_Player.SendMessage("Enemy1DieSnd");
			Game_Controler.SendMessage("CoinCreator", new Vector3 (transform.position.x, transform.position.y, -1.212721f));
			StartCoroutine(Enemy_Die());
		}
	}
	//---------------------
	void OnCollisionEnter (Collision collision) {
		if (collision.gameObject.tag == "DamWall" && !Die) StartCoroutine(Enemy_Die());
		if (collision.gameObject.tag == "baloon") {
			// A balloon kills only when upward speed is above 2, and this path also adds 100 to
			// the shared score directly.
			if (!(GetComponent<Rigidbody>().velocity.y <= 2f) && !Die) {
				Sound_Player.SendMessage("Enemy1DieSnd");
				GameControler.Score += 100;
				Game_Controler.SendMessage("Show_Score", new Vector3(transform.position.x, transform.position.y,transform.position.z - 5));
				Game_Controler.SendMessage("CoinCreator", new Vector3 (transform.position.x, transform.position.y, -1.212721f));
				StartCoroutine(Enemy_Die());
			}
		}
		// A Flower contact raises the shared Health by one and kills the enemy.
		if (collision.gameObject.tag == "Flower" && !Die) {
			Sound_Player.SendMessage("Enemy1GrundedSnd");
			GameControler.Health ++;
			StartCoroutine(Enemy_Die());}
			if (collision.gameObject.tag == "Damager" && !Die) {
				Sound_Player.SendMessage("Enemy1DieSnd");
				StartCoroutine(Enemy_Die());
			}
	}
	//---------------------
	void OnTriggerStay (Collider other2) {
		if (other2.gameObject.tag == "baloon") {
			// Unit direction to the balloon times ContactGravity, applied at the enemy's own
			// position.
			Vector3 Dest = other2.transform.position -transform.position;
			GetComponent<Rigidbody>().AddForceAtPosition(Dest.normalized * ContactGravity ,transform.position);
		}
	}
}
