/*
 * Runs the animation state machine of a stationary creature, with the current state held as a
 * string in State. It idles and pecks at random intervals. When the Player comes within Distance,
 * it plays a notice animation and then an attack that enables the Trigger collider for as long as
 * G_Gaz2 plays. Coroutines chain the states in order: Notic starts Gaz, Gaz starts Pelk, and Pelk
 * returns to Idle, each waiting for the current sprite animation to end.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable ()]
public class Giyah : MonoBehaviour {
	
	public tk2dAnimatedSprite animSprite;
	public Transform Trigger;
	public AudioClip Giyah_Audio;


	public float Distance = 3;
	private String State = "null";
	private float PelkTime;
	
	private GameObject _Player;
	
	private bool OutOFRange;
	
	private int Direction;
	
	public virtual void Start (){	
		_Player = GameObject.Find("Player");
		
		// This compares the quaternion's y component, so an unrotated object gets Direction 1 and
		// any other rotation gets -1. Both Direction branches in Update run the same range check.
		if (transform.rotation.y == 0)
			Direction = 1;
		else
			Direction = -1;
		
		
		Idle();
	}
	
	
	
	public virtual void Update (){	
		
			
		// PelkTime starts at 0, so the first idle frame already starts a peck. Pelk sets State at
		// once, which stops Update from starting it again.
		if (State == "idle"){				
			if (Time.time <= PelkTime)
				Idle();
			else{
				StartCoroutine(Pelk());
			}
	
		}			
		
		
		if (!OutOFRange && Direction == 1){
			
			if (Vector2.Distance(new Vector2(_Player.transform.position.x, _Player.transform.position.y), new Vector2(transform.position.x, transform.position.y)) < Distance){
				// Notic is started on every frame while the Player is in range, and its State
				// guard makes the repeated starts end at once.
				StartCoroutine(Notic());
			}
			else{
				if (State == "notic"){
					StartCoroutine(Pelk());	
				}			
			}	
		}
		else if (!OutOFRange && Direction == -1){
			
			if (Vector2.Distance(new Vector2(_Player.transform.position.x, _Player.transform.position.y), new Vector2(transform.position.x, transform.position.y)) < Distance){
				StartCoroutine(Notic());
			}
			else{
				if (State == "notic"){
					StartCoroutine(Pelk());	
				}			
			}			
		}
		
	}	
	
		
	
	public virtual void Idle(){	
		if (State == "idle")
			return;
	
		State = "idle";	
			
		animSprite.Play("G_Idle");

	}
	
	
	public virtual IEnumerator Pelk(){	
		
		State = "pelk";	
		
		animSprite.Play("G_Pelk");
		
		while (animSprite.isPlaying())
			yield return null;			
		
		// The next peck comes 2 to 5 seconds later; for example, a random value of 1.5 at time 10
		// gives 13.5.
		PelkTime = Time.time + 2 + UnityEngine.Random.Range(0,3F);		
		Idle();
		
		yield break;
	}
	
	
	
	public virtual IEnumerator Notic(){	
		if (State == "notic" || State == "gaz")
			yield break;
	
		State = "notic";	
		
		animSprite.Play("G_Notic");				

		while (animSprite.isPlaying())
			yield return null;		
			
		StartCoroutine(Gaz());
	}
	
	
	public virtual IEnumerator Gaz(){	
		
		if (State == "gaz")
			yield break;
	
		State = "gaz";	
		
		GetComponent<AudioSource>().PlayOneShot(Giyah_Audio);
		
		animSprite.Play("G_Gaz");
		
		while (animSprite.isPlaying())
			yield return null;			
		
		animSprite.Play("G_Gaz2");	
		
		Trigger.GetComponent<Collider>().enabled = true;
		
		while (animSprite.isPlaying())
			yield return null;							
		
		Trigger.GetComponent<Collider>().enabled = false;			
		// OutOFRange pauses the range check for 0.7 seconds, so the new Pelk is not cut short by
		// an immediate re-detection.
		OutOFRange = true;
		
		StartCoroutine(Pelk());	
		
		yield return new WaitForSeconds(0.7F);
		OutOFRange = false;	
	}
	
	
	
	
	public virtual void Awake (){
		animSprite = GetComponent<tk2dAnimatedSprite>();
	}
}
