/*
 * Runs a large boss enemy that sinks under its own Gravity force, keeps its tilt small, turns two
 * eye transforms toward a mirrored player position, and plays its animation at random intervals.
 * Bullets and Trigger contact push it away, spin it and drain Health. Once Health falls below 1,
 * or it hits a Flower, Enemy_Die switches off both generators, sets GeneratFinal, scatters 30
 * Enemy copies, and shrinks the boss away. It counts as 20 in GameControler.Enemys from half a
 * second after Start until it dies.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyJaint : MonoBehaviour 
{
/// <summary>
/// Applied as a force each frame in Update, which gives the boss its own downward pull.
/// </summary>
public float Gravity = -10;
public Transform Eye1;
public Transform Eye2;
public float EyeDeep = 5;
public float Health = 1000f;
public int DamageRate = 50;
public int TirForce = 4000;

public GameObject Enemy;
public GameObject EnemyDestroyer;
public GameObject Generator1;
public GameObject Generator2;
public AudioClip ExploadSnd;
private GameObject _Player;
/// <summary>
/// Time at which the animation next plays.
/// </summary>
private float PelkTime;
private bool Die;
private GameObject Game_Controler;
private GameObject Sound_Player;

public virtual IEnumerator  Start (){
	_Player = GameObject.Find("Player");
	Game_Controler  =  GameObject.Find("GameControler");
	Sound_Player  =  GameObject.Find("SoundPlayer");
	GetComponent<Rigidbody>().drag = 2;
	GetComponent<Rigidbody>().angularDrag = 1;
	yield return new WaitForSeconds(0.5f);
	// The boss adds 20 to the enemy count, and Enemy_Die removes the same 20.
	GameControler.Enemys+=20;
}
	
public virtual void  Update (){
	if (Time.timeScale==0) return;
	GetComponent<Rigidbody>().AddForce(new Vector3(0, Gravity, 0));
	
	// These clamp the raw z component of the rotation quaternion to ±0.15, not an angle in
	// degrees.
	if (GetComponent<Rigidbody>().rotation.z > 0.15f){
		float add = 0.15f;
		Quaternion add2;
		GetComponent<Rigidbody>().rotation = add2 = new Quaternion(GetComponent<Rigidbody>().rotation.x, GetComponent<Rigidbody>().rotation.y, add, GetComponent<Rigidbody>().rotation.w);
	}
	if (GetComponent<Rigidbody>().rotation.z < -0.15f){
		float add = -0.15f;
		Quaternion add2;
		GetComponent<Rigidbody>().rotation = add2 = new Quaternion(GetComponent<Rigidbody>().rotation.x, GetComponent<Rigidbody>().rotation.y, add, GetComponent<Rigidbody>().rotation.w);
	}
	// The eyes aim at the player's position negated in x and y (offset by 3.5 in x for the first
	// eye and 6 in y), at depth EyeDeep.
	Eye1.LookAt(new Vector3((_Player.transform.position.x+3.5f)*-1, (_Player.transform.position.y-6)*-1, EyeDeep));
	Eye2.LookAt(new Vector3((_Player.transform.position.x)*-1, (_Player.transform.position.y-6)*-1, EyeDeep));
	if (Time.time > PelkTime){
		GetComponent<Animation>().Play();
		// The next play comes 2 to 5 seconds later.
		PelkTime = Time.time+2+Random.Range(0,3f);
	}
	// Die stops the death sound, score and coroutine from repeating while the boss shrinks.
	if (Die==false){
	if (Health < 1){
		Sound_Player.SendMessage("Enemy1DieSnd");
		Game_Controler.SendMessage("Show_Score500", new Vector3(transform.position.x, transform.position.y, transform.position.z-5));
		StartCoroutine(Enemy_Die());
	}}
}

public virtual IEnumerator  Enemy_Die (){
	Die = true;
	// Shutting both generators and setting GeneratFinal happen on every death path, including a
	// Flower hit.
	Generator1.SetActive(false);
	Generator2.SetActive(false);
	GameControler.GeneratFinal = true;
	GameControler.Enemys-=20;
	GetComponent<Collider>().enabled = false;
	// Each copy spawns within ±3 in x, -2 to +1 in y and ±0.5 in z of the boss. It is pushed
	// outward with force 30 to 129 and upward with 80 to 109, since the integer Random.Range
	// excludes its upper bound.
	for (var i = 0; i < 30; i++) {
		GameObject EN = Instantiate(Enemy, new Vector3 (transform.position.x + Random.Range(-3f, 3f), transform.position.y + Random.Range(-2f, 1f), transform.position.z + Random.Range(-0.5f, 0.5f)), Quaternion.identity) as GameObject;
		Vector3 direction = EN.transform.position - new Vector3(transform.position.x, transform.position.y, transform.position.z);
		EN.GetComponent<Rigidbody>().AddForceAtPosition(direction.normalized * (30+Random.Range(0, 100)), transform.position);
		EN.GetComponent<Rigidbody>().AddForce(Vector3.up*(80+Random.Range(0, 30)));
	}
	GetComponent<AudioSource>().PlayOneShot(ExploadSnd);
	// Dividing by 1.2 per frame takes a scale of 1 to about 0.19 after 9 frames. The destroyer
	// prefab then spawns at the boss's position.
	while(transform.localScale.x > 0.2f){
		transform.localScale = transform.localScale / 1.2f;
		yield return 0;
	}
	Instantiate(EnemyDestroyer, transform.position, Quaternion.identity);
	Destroy (gameObject);
}

public virtual void  OnTriggerEnter ( Collider  other  ){
	if (other.gameObject.tag == "Tir"){
		Health-=DamageRate;
		GetComponent<Rigidbody>().AddForce((new Vector3(0,TirForce,0) * Time.deltaTime));
		Destroy (other.gameObject);
		// The boss is pushed away from the bullet, and its z spin is set to the bullet's x offset
		// divided by 50. A bullet 2.5 units to the right gives 0.05.
		Vector3 direction = other.transform.position - transform.position;
		GetComponent<Rigidbody>().AddForceAtPosition(-direction.normalized * 5, transform.position);
		if (other.transform.position.x > transform.position.x){
			float add = (other.transform.position.x - transform.position.x)/50;
			Vector3 add2;
			GetComponent<Rigidbody>().angularVelocity = add2 = new Vector3(GetComponent<Rigidbody>().angularVelocity.x, GetComponent<Rigidbody>().angularVelocity.y, add);
		}else{
			float add = (other.transform.position.x - transform.position.x)/50;
			Vector3 add2;
			GetComponent<Rigidbody>().angularVelocity = add2 = new Vector3(GetComponent<Rigidbody>().angularVelocity.x, GetComponent<Rigidbody>().angularVelocity.y, add);
		}
	}
}
		
public virtual void  OnTriggerStay ( Collider  other  ){
	// Same push and spin as a bullet hit, plus 1 Health lost per physics step while the contact
	// lasts.
	if (other.gameObject.tag == "Trigger") {
		Vector3 direction = other.transform.position - transform.position;
		GetComponent<Rigidbody>().AddForceAtPosition(-direction.normalized * 5, transform.position);
		if (other.transform.position.x > transform.position.x){
			float add = (other.transform.position.x - transform.position.x)/50;
			Vector3 add2;
			GetComponent<Rigidbody>().angularVelocity = add2 = new Vector3(GetComponent<Rigidbody>().angularVelocity.x, GetComponent<Rigidbody>().angularVelocity.y, add);
		}else{
			float add = (other.transform.position.x - transform.position.x)/50;
			Vector3 add2;
			GetComponent<Rigidbody>().angularVelocity = add2 = new Vector3(GetComponent<Rigidbody>().angularVelocity.x, GetComponent<Rigidbody>().angularVelocity.y, add);
		}
		Health-=1;
	}
}

public virtual void  OnCollisionEnter ( Collision collision  ){
	// A Flower hit raises GameControler.Health by 3 and kills the boss without the Score500 shown
	// on a Health kill.
	if (collision.gameObject.tag == "Flower"){
		if (!Die){
			Sound_Player.SendMessage("Enemy1GrundedSnd");
			GameControler.Health+= 3;
			StartCoroutine(Enemy_Die());
		}
	}
}	
}
