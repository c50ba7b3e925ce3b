/*
 * Drives a floating bomb enemy: after a spawn delay it sways sideways on a smoothed back-and-forth
 * value, sinks under a constant force, and keeps its speed capped. Once it has risen above Max_Y,
 * it is also held inside a box bounded by Max_Y, Min_X and Max_X. Bullet hits and Trigger contact
 * drain Health. When Health drops below 1, or it touches a DamWall, a Flower or an exploding
 * enemy, Enemy_Die plays the death, tells the survival controller which phase to start, and turns
 * this object into a blast that kills other enemies it touches. Game and sound effects go out by
 * SendMessage, and the live-enemy count is kept in GameControler.Enemys.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyBoomb : MonoBehaviour 
{
public tk2dAnimatedSprite animSprite;

public bool StartFaz3;
public bool StartFaz4;
public bool StartFaz5;
public bool StartFaz6;
public bool StartFaz7;
bool Anim;
bool Push;
bool Die;

public float Health = 100f;
public float FirstWait = 1;
public int DamageRate = 50;
public int TirForce = 4000;
public float Force_Y = -0.1f;
public float Force_X;
private float Sin_change = 0;
private float Sin = 0;
private float velocity = 0;

private float Sin_Min = -0.5f;
public float Sin_Max = 0.5f;
public float Sin_Speed = 1;
public float Max_Y = 3.19f;
public float Max_X;
public float Min_X;
public bool Active = false;
/// <summary>
/// Divisor on the sideways sway: 1 normally, 3 while the time bonus shows, so the sway slows to a
/// third.
/// </summary>
private int SinSave = 1;
/// <summary>
/// Speed cap: y speed below -3, or x speed beyond ±3, is reset to just inside the limit (±2.9).
/// </summary>
private float MaxSpeed = -3f;
private bool Signal = false;
private GameObject Game_Controler;
private GameObject Sound_Player;
/// <summary>
/// Extra spin in degrees per frame, built up in Trigger contact and decaying by 0.08 each frame.
/// </summary>
private float Rot;

/// <summary>
/// Until FirstWait passes, the collider is off and Signal stops Update. Only then is this enemy
/// added to GameControler.Enemys, which Enemy_Die later decrements.
/// </summary>
public virtual IEnumerator  Start (){
	Game_Controler  =  GameObject.Find("GameControler");
	Sound_Player  =  GameObject.Find("SoundPlayer");
	Signal  =  false;
	GetComponent<Collider>().enabled = false;
	yield return new WaitForSeconds(FirstWait);
	GetComponent<Collider>().enabled = true;
	Signal  =  true;
	GameControler.Enemys++;
	yield return new WaitForSeconds(0.2f);
}

/// <summary>
/// Packs four settings into one vector: x is the downward force, y and z the left and right bounds,
/// w the starting Health.
/// </summary>
public virtual void  AddOption ( Vector4 Opt  ){
	Force_Y  =  Opt.x;
	Min_X  =  Opt.y;
	Max_X  =  Opt.z;
	Health = Opt.w;
}

public virtual void  Update (){
	if (!Signal) return;
	if (Time.timeScale==0) return;
	
	// Sin rises by SmoothDamp toward Sin_Max until within 0.1 of it, then falls toward Sin_Min
	// (-0.5) until within 0.1 of that. Sin_change picks the direction.
	if (Sin_Speed!=0){
		if (Sin < Sin_Min+.1f) Sin_change = 0;
		if (Sin > Sin_Max-.1f) Sin_change = 1;
		if (Sin_change == 0) Sin = Mathf.SmoothDamp (Sin, Sin_Max, ref velocity, Sin_Speed);
		if (Sin_change == 1) Sin = Mathf.SmoothDamp (Sin, Sin_Min, ref velocity, Sin_Speed);
		// Sin is used as a sideways speed, so Sin 0.4 moves the body 0.4 units per second, or
		// 0.133 during the time bonus.
		float add = GetComponent<Rigidbody>().position.x + Sin/SinSave * Time.deltaTime;
		Vector3 add2;
		GetComponent<Rigidbody>().position = add2 = new Vector3(add,GetComponent<Rigidbody>().position.y,GetComponent<Rigidbody>().position.z);
	}
	
	// While the bonus flag is set, velocity is quartered every frame and a new TimeBack coroutine
	// starts each frame. The first to finish, one second later, clears the flag.
	if (GameControler.TimeBonusShow==true){
		GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity/4;
		SinSave = 3;
		StartCoroutine(TimeBack());
	}else{
		SinSave = 1;
	}
	
	GetComponent<Rigidbody>().angularVelocity = GetComponent<Rigidbody>().angularVelocity/1.6f;
	GetComponent<Rigidbody>().AddForce(new Vector3(Force_X,Force_Y,0));
	
	
	// While Rot exceeds 0.5, the body turns by Rot degrees each frame. Below that, it eases back
	// toward upright.
	if (Rot >0.5f){
		var rot = Quaternion.Euler(0, 0, Rot);
		GetComponent<Rigidbody>().MoveRotation(GetComponent<Rigidbody>().rotation * rot);
	}else{
		transform.rotation = Quaternion.Slerp(GetComponent<Rigidbody>().rotation, Quaternion.Euler(new Vector3(0,0,0)), Time.deltaTime * 0.8f);
	}
	if (Rot>0) Rot-=0.08f;
	if (GetComponent<Rigidbody>().velocity.y < MaxSpeed){
		float add = (MaxSpeed+0.1f);
		Vector3 add2;
		GetComponent<Rigidbody>().velocity = add2 = new Vector3(GetComponent<Rigidbody>().velocity.x, add,GetComponent<Rigidbody>().velocity.z);
	}
	if (GetComponent<Rigidbody>().velocity.x < 0){
		if (GetComponent<Rigidbody>().velocity.x < MaxSpeed){
			float add = (MaxSpeed+0.1f);
			Vector3 add2;
			GetComponent<Rigidbody>().velocity = add2 = new Vector3(add, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z);
		}
	}
	if (GetComponent<Rigidbody>().velocity.x > 0){
		if (GetComponent<Rigidbody>().velocity.x > Mathf.Abs(MaxSpeed)){
			float add = (Mathf.Abs(MaxSpeed)-0.1f);
			Vector3 add2;
			GetComponent<Rigidbody>().velocity = add2 = new Vector3(add, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z);
		}
	}
	// Active latches on the first frame above Max_Y and never resets, so the box limits below
	// apply only after that.
	if (GetComponent<Rigidbody>().position.y>Max_Y){
		Active = true;
	}
	if (Active==true){
		if (GetComponent<Rigidbody>().position.y>Max_Y-.2f){
			// Near the top, each frame takes 0.1 off the upward speed until it is below -1.
			if (GetComponent<Rigidbody>().velocity.y > -1){
				float add = (GetComponent<Rigidbody>().velocity.y-0.1f);
				Vector3 add2;
				GetComponent<Rigidbody>().velocity = add2 = new Vector3(GetComponent<Rigidbody>().velocity.x, add, GetComponent<Rigidbody>().velocity.z);
			}
		}
		// Within 0.5 of either side bound, x speed is pushed inward by 0.5 per frame until it
		// points inward at more than 1.
		if (GetComponent<Rigidbody>().position.x < Min_X+0.5f){
			if (GetComponent<Rigidbody>().velocity.x < 1){
				float add = (GetComponent<Rigidbody>().velocity.x+.5f);
				Vector3 add2;
				GetComponent<Rigidbody>().velocity = add2 = new Vector3(add, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z);
			}
		}
		if (GetComponent<Rigidbody>().position.x > Max_X-0.5f){
			if (GetComponent<Rigidbody>().velocity.x > -1){
				float add = (GetComponent<Rigidbody>().velocity.x-.5f);
				Vector3 add2;
				GetComponent<Rigidbody>().velocity = add2 = new Vector3(add, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z);
			}
		}
	}
	// Die guards this block so the score, five coins and the death coroutine fire only once.
	// Enemy_Die sets Die before its first yield.
	if (Die==false){
	if (Health < 1){
		Sound_Player.SendMessage("EnemyDieBigSnd");
		Game_Controler.SendMessage("Show_Score500", new Vector3(transform.position.x, transform.position.y, transform.position.z-5));
		Game_Controler.SendMessage("CoinCreator", new Vector3(transform.position.x, transform.position.y, -1.212721f));
		Game_Controler.SendMessage("CoinCreator", new Vector3(transform.position.x + 0.6f, transform.position.y, -1.212721f));
		Game_Controler.SendMessage("CoinCreator", new Vector3(transform.position.x, transform.position.y + 0.7f, -1.212721f));
		Game_Controler.SendMessage("CoinCreator", new Vector3(transform.position.x - 0.4f, transform.position.y, -1.212721f));
		Game_Controler.SendMessage("CoinCreator", new Vector3(transform.position.x, transform.position.y - 0.6f, -1.212721f));
		StartCoroutine(Enemy_Die());
	}}
	
	// A dying enemy keeps its death animation rather than restarting the idle loop.
	if (Push==true) return;
	if (Die==true) return;
	
	// EB_idle is replayed each time it finishes; Anim marks that a play is in progress.
	if (Anim==false){
		animSprite.Play("EB_idle");
		Anim = true;
	}
	if(!animSprite.isPlaying()) Anim = false;
}

public virtual IEnumerator  TimeBack (){
	yield return new WaitForSeconds(1);
	GameControler.TimeBonusShow = false;
}

/// <summary>
/// The death is counted here, so every death path, not only Health loss, removes the enemy from
/// GameControler.Enemys.
/// </summary>
public virtual IEnumerator  Enemy_Die (){
	Die = true;
	GameControler.Enemys--;
	animSprite.Play("EB_die");
	transform.localScale = transform.localScale * 1.5f;
	// Retagging as DamAllEnemy and becoming a trigger with a 1.5 radius lets this blast kill other
	// enemies through their OnTriggerStay, chaining explosions.
	gameObject.tag = "DamAllEnemy";
	GetComponent<Collider>().isTrigger = true;
	Sound_Player.SendMessage("EnemyBoombExpload");
	
	
	GameObject SC = GameObject.Find("SurvaivalControler");
	SC.SendMessage("Medals");
	// StartFaz2 is the default when no phase flag is set. Otherwise each flag that is set sends
	// its own message, so several can go out.
	if (StartFaz3==false && StartFaz4==false && StartFaz5==false && StartFaz6==false && StartFaz7==false) SC.SendMessage("StartFaz2");
	if (StartFaz3==true) SC.SendMessage("StartFaz3");
	if (StartFaz4==true) SC.SendMessage("StartFaz4");
	if (StartFaz5==true) SC.SendMessage("StartFaz5");
	if (StartFaz6==true) SC.SendMessage("StartFaz6");
	if (StartFaz7==true) SC.SendMessage("StartFaz7");
	
	(GetComponent<Collider>() as SphereCollider).radius = 1.5f;
	
	// The blast grows by 6% per frame while EB_die plays. If the game is paused, the object is
	// destroyed at once instead of waiting.
	while (animSprite.isPlaying()){
		if (Time.timeScale==0){
			Destroy(gameObject);
			yield break;
		}
		transform.localScale = transform.localScale * 1.06f;
		yield return 0;
	}
	Destroy(gameObject);
}

/// <summary>
/// With Health 100 and DamageRate 50, the second bullet leaves 0, and the next Update kills the
/// enemy. The upward push is scaled by deltaTime, so its size depends on frame time.
/// </summary>
public virtual void  OnTriggerEnter ( Collider  other  ){
	if (other.gameObject.tag == "Tir"){
		Health-=DamageRate;
		GetComponent<Rigidbody>().AddForce((new Vector3(0,TirForce,0) * Time.deltaTime));
		Destroy (other.gameObject);
	}
}
		
public virtual void  OnCollisionEnter ( Collision collision  ){
	if (collision.gameObject.tag == "DamWall" && !Die) StartCoroutine(Enemy_Die());
	// A Flower hit costs the player: negative scores show and GameControler.Health rises by 2.
	// This path gives no coins or Score500.
	if (collision.gameObject.tag == "Flower"){
		if (!Die){
			if (GameControler.Health == 2 || GameControler.Health == 1){
				Sound_Player.SendMessage("Enemy1GrundedSnd2");
			}else{
				Sound_Player.SendMessage("Enemy1GrundedSnd");
			}
			Game_Controler.SendMessage("Show_Score_Negativ", new Vector3(transform.position.x + 1, transform.position.y, transform.position.z-5));
			Game_Controler.SendMessage("Show_Score_Negativ", new Vector3(transform.position.x, transform.position.y + 1, transform.position.z-5));
			Sound_Player.SendMessage("CircleFx", new Vector3(transform.position.x, transform.position.y, transform.position.z + 1));
			GameControler.Health+= 2;
			StartCoroutine(Enemy_Die());
		}
	}
}	

/// <summary>
/// Dying enemies ignore all stay contact, so a blast cannot retrigger its own death.
/// </summary>
public virtual void  OnTriggerStay ( Collider  other2  ){
	if (Die==true) return;
	if (other2.gameObject.tag == "Trigger") {
		// Trigger contact drains 1 Health per physics step and builds spin up to about 10.
		Health-= 1;
		if (Rot < 10){
			Rot += 0.4f;
		}
	}
	if (other2.gameObject.tag == "DamAllEnemy"){
			if (!Die){
				Sound_Player.SendMessage("EnemyDieBigSnd");
				StartCoroutine(Enemy_Die());
			}
	}
}

public virtual void  Awake (){
	animSprite = GetComponent<tk2dAnimatedSprite>();
}
}
