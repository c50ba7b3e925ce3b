/*
 * Drives a falling projectile. After a start delay it turns its collider on and pushes itself with
 * a constant force on each unpaused frame. On its first hit it explodes: it spawns ExploadEffect,
 * plays An_Audio, freezes and hides itself, and Destroyer removes it one second later.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable ()]
public class Crow_An : MonoBehaviour {
	
	public float FirstWait = 1;
	
	public Vector3 Gravity = new Vector3(0, -1, 0);
	
	private bool Signal;
	
	public GameObject ExploadEffect;
	
	public AudioClip An_Audio;
	
	/// <summary>
	/// The collider stays off for FirstWait seconds, so nothing can hit the object before then, and
	/// Signal holds back the force in Update until the wait ends.
	/// </summary>
	public virtual IEnumerator Start (){
		
		Signal = false;
		
		GetComponent<Collider>().enabled = false;
		
		yield return new WaitForSeconds(FirstWait);
		
		GetComponent<Collider>().enabled = true;
		
		Signal = true;
		
		
	}
	
	public virtual void Update(){
	
		// A zero time scale means the game is paused, so no force is added.
		if (Time.timeScale == 0)
			return;
		
		if (Signal)
		GetComponent<Rigidbody>().AddForce(Gravity);
		
		
	}
	
	
	/// <summary>
	/// Every tag, including tags not listed here, runs the same explosion sequence, so any
	/// collision ends the object.
	/// </summary>
	public virtual void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag == "DamWall"){
			Instantiate(ExploadEffect, transform.position, Quaternion.identity);
			GetComponent<AudioSource>().PlayOneShot(An_Audio);
			
			// Kinematic stops physics movement, and switching off the collider and renderer hides
			// the object without destroying it, so its AudioSource can keep playing.
			GetComponent<Rigidbody>().isKinematic = true;			
			
			GetComponent<Collider>().enabled = false;
			GetComponent<Renderer>().enabled = false;
			
			StartCoroutine(Destroyer());
			
		}
		
		
		else if (collision.gameObject.tag == "Flower"){
			Instantiate(ExploadEffect, transform.position, Quaternion.identity);
			GetComponent<AudioSource>().PlayOneShot(An_Audio);
			
			GetComponent<Rigidbody>().isKinematic = true;			
			
			GetComponent<Collider>().enabled = false;
			GetComponent<Renderer>().enabled = false;
			
			StartCoroutine(Destroyer());
		}
		
		
		else if (collision.gameObject.tag == "Player"){
			Instantiate(ExploadEffect, transform.position, Quaternion.identity);
			GetComponent<AudioSource>().PlayOneShot(An_Audio);
			
			GetComponent<Rigidbody>().isKinematic = true;			
			
			GetComponent<Collider>().enabled = false;
			GetComponent<Renderer>().enabled = false;
			
			StartCoroutine(Destroyer());
		}	
		
		
		else {
		Instantiate(ExploadEffect, transform.position, Quaternion.identity);
		GetComponent<AudioSource>().PlayOneShot(An_Audio);
		
		GetComponent<Rigidbody>().isKinematic = true;			
		
		GetComponent<Collider>().enabled = false;
		GetComponent<Renderer>().enabled = false;
		
		StartCoroutine(Destroyer());
		}
		
	}		
	
	
	
	/// <summary>
	/// Triggers react only to the Player tag, and other trigger volumes are passed through.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other) {
		
		if (other.gameObject.tag == "Player"){
			Instantiate(ExploadEffect, transform.position, Quaternion.identity);
			GetComponent<AudioSource>().PlayOneShot(An_Audio);
			
			GetComponent<Rigidbody>().isKinematic = true;			
			
			GetComponent<Collider>().enabled = false;
			GetComponent<Renderer>().enabled = false;
			
			StartCoroutine(Destroyer());
		}		
	}
	
	
	public virtual IEnumerator Destroyer(){
	
		// The one-second wait lets the one-shot sound play before the object and its AudioSource
		// are destroyed.
		yield return new WaitForSeconds(1F);
		Destroy(gameObject);
	}
}
