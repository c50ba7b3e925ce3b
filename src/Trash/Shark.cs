/*
 * Plays a one-shot attack: it starts the legacy Animation and the sprite's Shark_attack, waits for
 * the Animation to finish, then destroys the object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable ()]
public class Shark : MonoBehaviour {
	
	public tk2dAnimatedSprite animSprite;	
	public GameObject Graphic;	

	public virtual IEnumerator Start (){
		GetComponent<Animation>().Play();// Animation No .1
		
		
		animSprite.Play("Shark_attack"); // Animation No .2
				
		while(GetComponent<Animation>().isPlaying)
			yield return null;
		
		Destroy(gameObject);
		
	}
	
	
	
	
	public virtual void Awake (){
		animSprite = Graphic.GetComponent<tk2dAnimatedSprite>();		
	}
}
