/*
 * Drives a falling object that is pulled down by a constant force each frame. When it touches the
 * Player trigger, or collides with anything not tagged Hendone, it plays H_Die, stops its physics
 * and collider, and grows until the animation ends. Then it destroys itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EJ4_Golole : MonoBehaviour 
{
public tk2dAnimatedSprite animSprite;

public virtual void Start (){}

public virtual void Update (){
	// The force is added once per rendered frame rather than per physics step, so the pull it gets
	// each second depends on frame rate.
	GetComponent<Rigidbody>().AddForce (0,-100,0);
}

public virtual IEnumerator  OnTriggerEnter ( Collider  other  ){
	if (other.gameObject.tag == "Player") {
		animSprite.Play("H_Die");
		GetComponent<Rigidbody>().isKinematic = true;
		GetComponent<Collider>().enabled = false;
		// Each frame of the animation adds 0.05 to x and y scale. The loop holds while the game is
		// paused, so the growth and the destroy wait for play to resume.
		while(animSprite.isPlaying()){
			while (Time.timeScale==0) yield return null;
			transform.localScale = transform.localScale + new Vector3(0.05f, 0.05f, 0f);
			yield return 0;
		}
		Destroy (gameObject);
	}
}

public virtual IEnumerator  OnCollisionEnter (Collision collision){
	if (collision.gameObject.tag != "Hendone") {
		animSprite.Play("H_Die");
		GetComponent<Rigidbody>().isKinematic = true;
		GetComponent<Collider>().enabled = false;
		while(animSprite.isPlaying()){
			while (Time.timeScale==0) yield return null;
			transform.localScale = transform.localScale + new Vector3(0.05f, 0.05f, 0f);
			yield return 0;
		}
		Destroy (gameObject);
	}
}

public virtual void Awake (){
	animSprite = GetComponent<tk2dAnimatedSprite>();
}
}
