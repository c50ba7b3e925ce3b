/*
 * Keeps a rigidbody object's collider off for FirstWait seconds, then enables it, applies one
 * FirstForce push and afterwards pushes it every frame by Force and Gravity until it passes
 * Max_X_Fade, where it is destroyed. LeftToRight chooses whether passing means going above or
 * below that x.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[Serializable]
public class Lastic : MonoBehaviour {
	
	public float FirstWait = 1f;
	public float Max_X_Fade;
	public int Force = -20;
	public bool LeftToRight;
	public int FirstForce = 1000;
	public int Gravity = -100;
	bool Signal;
	
	public IEnumerator Start ()
	{
		Signal = false;
		GetComponent<Collider>().enabled = false;	
		yield return new WaitForSeconds(FirstWait);
		GetComponent<Collider>().enabled = true;	
		Signal = true;
		GetComponent<Rigidbody>().AddForce(FirstForce,Gravity,0);
	}
	
	public void Update () {
		// Skips work while paused; the per-frame AddForce is not scaled by deltaTime, so total
		// push grows with frame rate.
		if(Time.timeScale == 0){return;}
		if(Signal == true){
		if(LeftToRight){
		if(transform.position.x > Max_X_Fade){Destroy(gameObject);}
		GetComponent<Rigidbody>().AddForce(Force,Gravity,0);
		}
		else{
		if(transform.position.x < Max_X_Fade){Destroy(gameObject);}
		GetComponent<Rigidbody>().AddForce(Force,Gravity,0);}}
	}
}
