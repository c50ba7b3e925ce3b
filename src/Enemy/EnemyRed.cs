/*
 * Runs a floating enemy that counts itself in GameControler.Enemys as soon as it starts. Update
 * sways it sideways with a damped oscillation set by AddSin, spins it and applies the AddForces
 * force, while OnTriggerStay pulls it toward overlapping "baloon" objects. On death it becomes a
 * kinematic trigger tagged "DamAreaE", so for as long as the death animation plays it kills other
 * enemies it overlaps, of both this class and EnemyGravity. It is then destroyed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyRed : MonoBehaviour {	
	
	public tk2dAnimatedSprite animSprite;
	bool Anim;
	int Rand = 1;
	bool Push;
	bool Die; 
	
	float Force_Y = -0.1f;
	float Force_X;
	float Sin_change;
	float Sin ;
	/// <summary>
	/// Velocity state that Mathf.SmoothDamp carries between frames for the sway.
	/// </summary>
	float _velocity;
	float Sin_Min= -0.5f;
	float Sin_Max= 0.5f;
	float Sin_Speed= 1;
	
	GameObject Game_Controler;
	GameObject Sound_Player;
	
	int SinSave = 1;
	
	/// <summary>
	/// Strength of the pull toward a "baloon" in OnTriggerStay. It is 1.8 until a "Trigger" contact
	/// raises it to 10.
	/// </summary>
	float ContactGravity = 1.8f;
	float FallOfVel = 0;
	/// <summary>
	/// Counts itself straight away, unlike EnemyGravity, which waits until it activates.
	/// </summary>
	void Start() {
		GameControler.Enemys++;
		Game_Controler = GameObject.Find("GameControler");
		Sound_Player = GameObject.Find("SoundPlayer");
	}
	
	
	/// <summary>
	/// After the wait, each frame moves the sideways speed a deltaTime fraction toward zero and
	/// lowers the vertical speed by 0.005. Example: x=1 with deltaTime 0.02 becomes 0.98. Once the
	/// sideways speed is within ±0.05, both x and y are zeroed.
	/// </summary>
	IEnumerator SpeedFallOff ( float wait) {
		
		
		
		yield return new WaitForSeconds (wait);
		while (GetComponent<Rigidbody>().velocity.x > 0.05f  ||  GetComponent<Rigidbody>().velocity.x < -0.05f) {
			
			
			Vector3 vel = GetComponent<Rigidbody>().velocity;
			vel.x = Mathf.Lerp (vel.x, 0 ,  Time.deltaTime);
			vel.y = vel.y-0.005f;
			GetComponent<Rigidbody>().velocity = vel;
			
			yield return null;
		} 
		
		Vector3 stopped = GetComponent<Rigidbody>().velocity;
		stopped.y=0;
		stopped.x=0;
		GetComponent<Rigidbody>().velocity = stopped;
		
	}
	
	void AddSin (Vector3 Sin ){
	 			Sin_Speed = Sin.x;
				Sin_Min = Sin.y;
				Sin_Max = Sin.z;		
	}
	
	void AddForces (Vector2 Gravity){
	 			Force_X = Gravity.x;
				Force_Y = Gravity.y;		
	}
	
	void Update () {
		
		if ( Time.timeScale == 0  )  return;
		
		// A dead enemy skips all motion and animation while its death animation runs.
		if (Die == true)  return;
		
		GetComponent<Rigidbody>().centerOfMass = new Vector3 (0.5f, 0.5f , 0.5f);
		
		// A Sin_Speed of 0 turns the sway off. AddSin sets it.
		if ( Sin_Speed != 0 ){
			
			// Sin_change 0 heads for Max and 1 heads for Min. Direction flips within 0.1 of the
			// target, because SmoothDamp slows down near it. With the defaults -0.5 to 0.5, it
			// turns back once Sin passes 0.4.
			if ( Sin < Sin_Min+0.1f ) Sin_change =0;
			if ( Sin > Sin_Max-0.1f  ) Sin_change =1;
			if ( Sin_change == 0 ) Sin = Mathf.SmoothDamp (Sin, Sin_Max, ref _velocity , Sin_Speed);
			if ( Sin_change == 1 ) Sin = Mathf.SmoothDamp (Sin, Sin_Min, ref _velocity , Sin_Speed);
			Vector3 pos = GetComponent<Rigidbody>().position;
			// Sin acts as a sideways speed in units per second. During the time bonus SinSave is
			// 3, which cuts the sway to a third.
			pos.x =  pos.x +(  Sin/SinSave) * Time.deltaTime;
			GetComponent<Rigidbody>().position = pos;
			
		}	
		
		if ( GameControler.TimeBonusShow == true) {GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity/4; SinSave = 3 ;  StartCoroutine (TimeBack());} 	
		else	SinSave = 1 ;	
	
		GetComponent<Rigidbody>().angularVelocity = GetComponent<Rigidbody>().angularVelocity/2.5f;
		GetComponent<Rigidbody>().AddForce (new Vector3 (Force_X, Force_Y , 0));
		// Rotates 2.8 degrees about z each frame and adds torque on top.
		Quaternion quatrot = Quaternion.Euler (0, 0, 2.8f); 
		GetComponent<Rigidbody>().MoveRotation ( GetComponent<Rigidbody>().rotation*quatrot);
		GetComponent<Rigidbody>().AddTorque (0,0,5);	
		
		// Culls off-screen enemies once the generators have finished and fewer than 5 are counted.
		if ( GameControler.Enemys < 5 &&  GameControler.GeneratFinal == true && !GetComponent<Renderer>().isVisible &&   !Die)  StartCoroutine(Enemy_Die());	
		
		if ( Push == true ) return;
		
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
		transform.localScale = transform.localScale *1.5f;
		// As a kinematic trigger with radius 0.5 and tag "DamAreaE", the dying enemy kills others
		// through their OnTriggerStay.
		GetComponent<Rigidbody>().isKinematic =true;
		GetComponent<Collider>().isTrigger =true;
		SphereCollider SC; 
		SC= GetComponent<SphereCollider>();
		
		SC.radius = 0.5f ;
		gameObject.tag = "DamAreaE";
		
		
		while ( animSprite.isPlaying())
		yield return null;
		// The collider is disabled only after the animation ends, so the damage area stays live
		// until then.
		GetComponent<Collider>().enabled=false;
		Destroy (gameObject);
	}
	
	void OnTriggerEnter (Collider other) {
	
		if ( other.gameObject.tag == "Trigger" )
			{
				// Starts the push animation and raises the pull toward a "baloon" from 1.8 to 10.
				StartCoroutine(Enemy_Push ());
				ContactGravity = 10;
			}
			
		if ( other.gameObject.tag == "Tir" && !Die ) {
			if ( GetComponent<Renderer>().isVisible  ) Sound_Player.SendMessage ("Enemy1DieSnd");
			Game_Controler.SendMessage ("CoinCreator",new Vector3 (transform.position.x, transform.position.y ,-1.212721f));
			StartCoroutine(Enemy_Die ());
		}	
	}
	
	void OnCollisionEnter (Collision collision) {
		
		if ( collision.gameObject.tag == "DamWall" && !Die  ) StartCoroutine(Enemy_Die ());
		
		// A "baloon" hit kills only when upward speed is above 2. It scores 100 and spawns a coin.
		if ( collision.gameObject.tag == "baloon" ) if (!(	GetComponent<Rigidbody>().velocity.y <=2f  )) if ( !Die) {
			Sound_Player.SendMessage ("Enemy1DieSnd");
			GameControler.Score +=100;
			Game_Controler.SendMessage ("Show_Score",new Vector3 (transform.position.x, transform.position.y ,transform.position.z-5));
			Game_Controler.SendMessage ("CoinCreator",new Vector3 (transform.position.x, transform.position.y ,-1.212721f));
			StartCoroutine(Enemy_Die ());
		}

		if (collision.gameObject.tag == "Flower" && !Die ) {
			Sound_Player.SendMessage ("Enemy1GrundedSnd"); Sound_Player.SendMessage ("EnemyGrundedFX",transform.position);
			Game_Controler.SendMessage ("Show_Score_Negativ",new Vector3 (transform.position.x, transform.position.y ,transform.position.z-5));
			GameControler.Health ++;			
			StartCoroutine(Enemy_Die ());
		}
		
		if ( collision.gameObject.tag == "Damager" &&  !Die)
		{	Sound_Player.SendMessage ("Enemy1DieSnd");
		StartCoroutine(Enemy_Die ());}
		
	}
	
	void OnTriggerStay (Collider other2) {	
		if ( other2.gameObject.tag == "baloon" ) {
						
			// The pull points from the enemy to the "baloon". Example: a balloon straight above
			// gives a force of (0, 1.8, 0).
			Vector3 Force = other2.transform.position-transform.position ;
			GetComponent<Rigidbody>().AddForceAtPosition ( Force.normalized*ContactGravity , transform.position );
		}
		
		if ( other2.gameObject.tag == "DamAreaE" && !Die ) {
			Sound_Player.SendMessage ("Enemy1DieSnd");
			StartCoroutine(Enemy_Die  ());
		}
	}
	
	void Awake () {
		animSprite = GetComponent<tk2dAnimatedSprite>();
	}

}
