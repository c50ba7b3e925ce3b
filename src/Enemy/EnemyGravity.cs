/*
 * Runs a falling enemy that starts inert and switches on after a delay. Start waits FirstWait
 * seconds with no tag, collider or gravity, then activates, adds itself to the shared
 * GameControler.Enemys count and gives one downward kick. Each frame after that, Update caps
 * vertical speed, damps spin and sideways speed, applies the force set by AddForces and picks
 * random idle animations. Tagged contacts start Enemy_Die, which lowers the count, plays the death
 * animation and destroys the object. Every caller checks Die first, so the count drops once per
 * enemy.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyGravity : MonoBehaviour {	
	
	public tk2dAnimatedSprite animSprite;
	/// <summary>
	/// True while a randomly picked idle animation plays. Update picks a new one only after this
	/// clears.
	/// </summary>
	bool Anim;
	int Rand = 1;
	bool Push;
	bool Die; 
	public float FirstWait = 1;
	public float Force_Y = -0.5f;
	public float Force_X;
	float Sin_change;
	float Sin ;
	float velocity;
	float Sin_Min= -0.5f;
	float Sin_Max=0.5f;
	float Sin_Speed=1;
	public  float MaxVelocity_Y = -5;
	GameObject Game_Controler;
	GameObject Sound_Player;
	int SinSave = 1;
	/// <summary>
	/// Spawn height plus 0.5. Above it, Update pins the fall speed until a "Trigger" contact sets
	/// DetectPlayer.
	/// </summary>
	float FirstPos ;
	bool DetectPlayer;
	
	/// <summary>
	/// False until the start delay ends. Update does nothing before then.
	/// </summary>
	bool Signal ;
	
	/// <summary>
	/// Cleared by FastKillOff, which keeps this enemy out of the end-of-wave cull in Update.
	/// </summary>
	bool FastDie  = true;
	
	public bool UsGravity = true;
	
	IEnumerator Start() {
		
		Game_Controler = GameObject.Find("GameControler");
		Sound_Player = GameObject.Find("SoundPlayer");
		
		FirstPos =	transform.position.y +0.5f ;
		
		GetComponent<Rigidbody>().useGravity =false;
		Signal = false;
		GetComponent<Collider>().enabled=false;
		
		// Untagged during the wait, so SpeedControl, which acts only on the "EnemyGravity" tag,
		// ignores the enemy until it activates.
		gameObject.tag = "Untagged";
		
		yield return new WaitForSeconds  (FirstWait);
		
		gameObject.tag = "EnemyGravity";
		if ( UsGravity ) GetComponent<Rigidbody>().useGravity =true;
		GetComponent<Collider>().enabled=true;
		
		Signal = true ;
		
		// Counted only once it is active. Enemy_Die takes it off the count again.
		GameControler.Enemys ++;
		yield return new WaitForSeconds  (0.2f);
		
		
		GetComponent<Rigidbody>().AddForce (new Vector3 (0 , -500 , 0));
		GetComponent<Rigidbody>().centerOfMass = new Vector3 (0, -0.7f , 0);
	}
	
	void  FastKillOff(){
		FastDie  = false;	
	}
	
	/// <summary>
	/// Unpacks the Vector3 that FormGenerator sends: x is speed, y is minimum, z is maximum.
	/// </summary>
	void AddSin (Vector3 Sin ){
	 			Sin_Speed = Sin.x;
				Sin_Min = Sin.y;
				Sin_Max = Sin.z;		
	}
	
	/// <summary>
	/// Sets the constant force that Update applies every frame.
	/// </summary>
	void AddForces (Vector2 Gravity){
	 			Force_X = Gravity.x;
				Force_Y = Gravity.y;		
	}
	
	void Update () {
		
		if ( Time.timeScale == 0  )  return;
		
		if ( !Signal  )  return;
		
		// Example: spawned at y=2 gives FirstPos 2.5. While the enemy is above 2.5 and nothing has
		// been detected, its vertical speed is forced to -1.5.
		if (transform.position.y > FirstPos  &&  !DetectPlayer ) {Vector3 vel = GetComponent<Rigidbody>().velocity; vel.y=-1.5f; GetComponent<Rigidbody>().velocity = vel;}
		// With MaxVelocity_Y at -5, a fall faster than -5 is reset to -5.1.
		if (GetComponent<Rigidbody>().velocity.y < MaxVelocity_Y) {Vector3 vel = GetComponent<Rigidbody>().velocity; vel.y=MaxVelocity_Y-0.1f; GetComponent<Rigidbody>().velocity = vel;}	
		if (GetComponent<Rigidbody>().velocity.y >3.5f) {Vector3 vel = GetComponent<Rigidbody>().velocity; vel.y=3.4f; GetComponent<Rigidbody>().velocity = vel;}
		
		// While the bonus flag is set, velocity is quartered every frame. TimeBack clears the flag
		// one second later.
		if ( GameControler.TimeBonusShow == true) {GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity/4; SinSave = 3 ;  StartCoroutine (TimeBack());} 	
		else	SinSave = 1 ;	
	
		
		// The damping runs per frame, so it depends on frame rate. Example: sideways speed 1.1
		// becomes 1.0 after one frame.
		GetComponent<Rigidbody>().angularVelocity = GetComponent<Rigidbody>().angularVelocity/1.5f;
		Vector3 slowed = GetComponent<Rigidbody>().velocity;
		slowed.x = slowed.x /1.1f;
		GetComponent<Rigidbody>().velocity = slowed;
		GetComponent<Rigidbody>().AddForce (new Vector3 (Force_X, Force_Y , 0));

		// End-of-wave cull: once the generators have finished and fewer than 3 enemies are
		// counted, the rest die unless FastDie was cleared.
		if ( GameControler.Enemys < 3 &&  GameControler.GeneratFinal == true &&   FastDie == true &&   !Die)  StartCoroutine(Enemy_Die());	

		// Push and Die stop the idle picker so it does not override the push or death animation.
		if ( Push == true) return;
		if ( Die ==true ) return ;
		// Random.Range on ints returns 0 to 4. Values 0–2 play idle (3 in 5), 3 plays Pelk and 4
		// plays Look.
		if (!Anim) Rand = Random.Range (0,5);
		if ( Rand <3 && !Anim) {animSprite.Play ("E1_Idle"); Anim = true; }
		if ( Rand ==3 && !Anim) {animSprite.Play ("E1_Pelk");Anim = true;}
		if ( Rand==4 && !Anim) {animSprite.Play ("E1_Look"); Anim =true;}
		if ( !animSprite.isPlaying()) Anim = false ;
	}
	
	IEnumerator TimeBack () {
		yield return new WaitForSeconds (1);
		GameControler.TimeBonusShow = false;
	}
	
	IEnumerator Enemy_Push () {
		
		Push =true;
		
		animSprite.Play ("E1_Push");
		while ( animSprite.isPlaying())
		yield return null ;
		Push = false;
	}
			
	IEnumerator Enemy_Die () {
		Die = true ;
		GameControler.Enemys--;
		animSprite.Play ("E1_Die");
		// Grows by 1.5 times, and the disabled collider stops any further hits during the
		// animation.
		transform.localScale = transform.localScale *1.5f;
		GetComponent<Collider>().enabled=false;
		while ( animSprite.isPlaying())
		yield return null;
		Destroy (gameObject);
	}
	
	void OnTriggerEnter (Collider other) {
		if ( Die == true ) return ;
		
		if ( other.gameObject.tag == "Trigger" ){
				// Turns off the FirstPos speed pin from then on.
				DetectPlayer = true;
				StartCoroutine(Enemy_Push ());
			}
			
		if ( other.gameObject.tag == "Tir" ) {
			// Plays the sound only when the enemy is on screen. The coin spawns at a fixed z, and
			// the "Tir" object is destroyed.
			if ( GetComponent<Renderer>().isVisible  ) Sound_Player.SendMessage ("Enemy1DieSnd");
			Game_Controler.SendMessage ("CoinCreator",new Vector3 (transform.position.x, transform.position.y ,-1.212721f));
			Destroy (other.gameObject);
			StartCoroutine(Enemy_Die ());
		}	
	}
	
	void OnCollisionEnter (Collision collision) {
		
		if ( collision.gameObject.tag == "DamWall" && !Die  ) StartCoroutine(Enemy_Die ());
		
		if (collision.gameObject.tag == "Flower" && !Die ) {
			// When Health is 2, the bigger sound and effect play.
			if ( GameControler.Health == 2) {	
				Sound_Player.SendMessage ("Enemy1GrundedSnd2");
				Sound_Player.SendMessage ("EnemyGrundedFXBig",transform.position);
			} else {Sound_Player.SendMessage ("Enemy1GrundedSnd"); Sound_Player.SendMessage ("EnemyGrundedFX",transform.position);}
						
			Game_Controler.SendMessage ("Show_Score_Negativ",new Vector3 (transform.position.x, transform.position.y ,transform.position.z-5));
			
			Sound_Player.SendMessage ("CircleFx",new Vector3 (transform.position.x, transform.position.y ,transform.position.z+1));
		
			GameControler.Health ++;			
			StartCoroutine(Enemy_Die ());			
		}
		
		if ( collision.gameObject.tag == "Damager" &&  !Die)
		{	Sound_Player.SendMessage ("Enemy1DieSnd");
		StartCoroutine(Enemy_Die ());}
			
	}
	
	void OnTriggerStay (Collider other2) {	
		if ( other2.gameObject.tag == "baloon" ) {}
		
		// Dying EnemyRed objects tag themselves "DamAreaE", so they kill gravity enemies they
		// overlap.
		if ( other2.gameObject.tag == "DamAreaE" && !Die  ) {
			Sound_Player.SendMessage ("Enemy1DieSnd");
			StartCoroutine(Enemy_Die  ());
		}
		
		if ( other2.gameObject.tag == "DamAllEnemy" && !Die  ) {
			Sound_Player.SendMessage ("Enemy1DieSnd");
			StartCoroutine(Enemy_Die  ());
		}
	}
	
	/// <summary>
	/// Caches the sprite before Start and Update use it.
	/// </summary>
	void Awake () {
		animSprite = GetComponent<tk2dAnimatedSprite>();
	}

}
