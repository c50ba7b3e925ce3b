/*
 * Spins a fan-like part whose power builds while the player is within DetectRange on x with the
 * static Player.Foot flag set (capped at 500) and decays otherwise. Power above 10 raises Speed by
 * 4 per frame toward 1000, and Power below 10 lowers it toward 0. Speed sets audio pitch, the
 * rotation rate of pare about its local y, and whether the collider is on, which happens only
 * above 180. Objects tagged "baloon" inside the trigger are pushed sideways away from the fan's x
 * and upward.
 */
using UnityEngine;
using System;

[Serializable]
public class Panke : MonoBehaviour{
	
	public float Force = 10f;
	private float Speed = 0;
	public Transform pare;
	public float DetectRange = 1.5f;
	public AudioClip Panke_Audio;
	public float RandomForce = 5f;
	public float RandomColliderSize = 1f;
	int Power = 0;
	bool Signal;
	GameObject _Player;
	BoxCollider MyCollider;
	float MyColliderSize;
	
	
	public void Start () {
		GetComponent<Collider>().enabled = false;
		_Player = GameObject.Find("Player");
		MyCollider = GetComponent<BoxCollider>();
		// Base height kept so per-frame jitter does not accumulate.
		MyColliderSize = MyCollider.size.y;
	}
	
	public void Update () {
		var Size = MyCollider.size;
		// Height varies each frame from the base to base plus RandomColliderSize, making the
		// trigger edge flicker.
		Size.y = MyColliderSize + UnityEngine.Random.Range(0,RandomColliderSize);
		MyCollider.size = Size;
		if(Mathf.Abs(transform.position.x - _Player.transform.position.x) < DetectRange && Player.Foot == true){
		if(Power < 500){Power ++ ;}
		}
		else{if(Power > 0){Power -- ;}}
		if(Power > 10){if(Speed < 1000){Speed = Speed + 4;}}
		// At exactly Power 10 Speed holds; steps of 4 keep Speed a multiple of 4, so it stops
		// exactly at 0 and 1000, a full ramp taking 250 frames.
		if(Power < 10){if(Speed > 0){Speed = Speed - 4;}}
		GetComponent<AudioSource>().pitch = Speed/1000;
		// 184 is the first step above 180, reached after 46 frames of acceleration.
		if(Speed > 180){GetComponent<Collider>().enabled = true;}else{GetComponent<Collider>().enabled = false;}
		pare.transform.Rotate(new Vector3(0,Speed,0) * Time.deltaTime,Space.Self);
	}
	
	public void OnTriggerStay(Collider other){
	if(other.gameObject.tag == "baloon"){
		// Positive a means the balloon is left of the fan, so the negative x force pushes it
		// further left; with Force 10 and RandomForce 5 the force is 260 per unit of offset
		// sideways and 510 upward, before deltaTime.
		var a = transform.position.x - other.transform.position.x;
		other.GetComponent<Rigidbody>().AddForce(new Vector3(-a * (Force + RandomForce*50),1 * (Force + RandomForce*100),0) * Time.deltaTime);
	}
	
	}
}
