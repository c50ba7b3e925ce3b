/*
 * Moves a piston between MinY and MaxY under a state code in Signal: 0 and 1 are the two travel
 * directions, 10 and 11 are pauses at the ends run by a coroutine, and UpToDown swaps which code
 * means which direction and uses ChangeMoveUTD instead of ChangeMove. Reaching MinY plays a
 * contact sound, disables Trigger and TriggerE and starts a small rebound followed by WaitDown;
 * reaching MaxY starts a wait that plays steam, emits smoke at two points, then re-enables both
 * colliders and sends the piston back toward MinY. Motion uses SmoothDamp with a smooth time of
 * FakeSpeed/10 that shrinks each frame, so travel quickens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[Serializable]
public class Piston : MonoBehaviour{
	
	public float Speed = 7f;
	public float MinY;
	public float MaxY;
	public float UpDownSpeed = 12f;
	public float Wait = 1f;
	public float WaitDown = 2f;
	public Transform Trigger;
	public Collider TriggerE;
	/// <summary>
	/// Starts at 1, so without UpToDown the piston first rises and with it first descends.
	/// </summary>
	int Signal = 1;
	/// <summary>
	/// x holds SmoothDamp state for rising and y for falling, so each direction keeps its own
	/// velocity.
	/// </summary>
	Vector3 velocity = new Vector3();
	public AudioClip PistonUp_Audio;
	public AudioClip PistonDown_Audio; 
	public AudioClip PistonContact_Audio;
	public AudioClip PistonSteam_Audio;
	public bool UpToDown;
	private float FakeSpeed;
	public GameObject Smoke;
	public Transform[] SmokePlace;
	
	public void Start () {
		GetComponent<AudioSource>().PlayOneShot(PistonDown_Audio); 
		FakeSpeed = 0;
		velocity.x = 0;
		velocity.y = 0;
		velocity.z = 0;
	}
	
	public void Update () {
		if(UpToDown == false){
		// The 0.1 margin is needed because SmoothDamp only approaches its target; codes 10 and 11
		// match neither end check nor movement block, so each arrival starts one coroutine.
		if(transform.position.y < MinY + 0.1f && Signal == 0){
		GetComponent<AudioSource>().PlayOneShot(PistonContact_Audio); 
		// UpDownSpeed becomes the starting smooth-time factor for the rise that follows the pause.
		Signal = 11;StartCoroutine(ChangeMove());Trigger.GetComponent<Collider>().enabled = false;TriggerE.enabled =false;FakeSpeed = UpDownSpeed;}
		if(transform.position.y > MaxY - 0.1f && Signal == 1){
		Signal = 10;StartCoroutine(ChangeMove());
		FakeSpeed = Speed;}
		
		if(Signal == 0){
		// From the default 7 this drops 0.35 per frame, reaching 0.35 after 19 frames, about 0.035
		// s smooth time, for a fast slam.
		if(FakeSpeed > 0.5f){FakeSpeed -= 0.35f ;}
		var PosY = Mathf.SmoothDamp(transform.position.y,MinY,ref velocity.y,FakeSpeed/10.0f);
        var v2 = transform.position;
        v2.y = PosY;
        transform.position = v2;}
		
		if(Signal == 1){
		// From UpDownSpeed 12 this drops 0.25 per frame and stops at or below 2, so the rise ends
		// near 0.2 s smooth time.
		if(FakeSpeed > 2){FakeSpeed -= 0.25f ;}
		var PosY = Mathf.SmoothDamp(transform.position.y,MaxY,ref velocity.x,FakeSpeed/10.0f);
        var v2 = transform.position;
        v2.y = PosY;
        transform.position = v2;}}
		else{
		if(transform.position.y < MinY + 0.1f && Signal == 1){
		GetComponent<AudioSource>().PlayOneShot(PistonContact_Audio); 
		Signal = 11;StartCoroutine(ChangeMoveUTD());Trigger.GetComponent<Collider>().enabled = false;TriggerE.enabled =false;FakeSpeed = UpDownSpeed;}
		if(transform.position.y > MaxY - 0.1f && Signal == 0){
		Signal = 10;StartCoroutine(ChangeMoveUTD());
		FakeSpeed = Speed;}
		
		if(Signal == 1){
		if(FakeSpeed > 0.5f){FakeSpeed -= 0.35f ;}
		var PosY = Mathf.SmoothDamp(transform.position.y,MinY,ref velocity.y,FakeSpeed/10.0f);
        var v2 = transform.position;
        v2.y = PosY;
        transform.position = v2;}
		
		if(Signal == 0){
		if(FakeSpeed > 2){FakeSpeed -= 0.25f ;}
		var PosY = Mathf.SmoothDamp(transform.position.y,MaxY,ref velocity.x,FakeSpeed/10.0f);
        var v2 = transform.position;
        v2.y = PosY;
        transform.position = v2;}
		}
	}
	
	public IEnumerator ChangeMove()
	{
	if(Signal == 10){
		// Wait must be at least 0.5; with Wait 1 the top pause lasts 0.5 plus 0.7, 1.2 seconds.
		yield return new WaitForSeconds(Wait - 0.5f);
		GetComponent<AudioSource>().PlayOneShot(PistonSteam_Audio); 
		// SmokePlace needs at least two entries.
		Instantiate(Smoke,SmokePlace[0].position,SmokePlace[0].rotation);
		Instantiate(Smoke,SmokePlace[1].position,SmokePlace[1].rotation);
		yield return new WaitForSeconds(0.7f);
		Signal = 0;
		Trigger.GetComponent<Collider>().enabled = true;
		TriggerE.enabled =true;
		GetComponent<AudioSource>().PlayOneShot(PistonUp_Audio); 
	}
	
	else{	
	yield return new WaitForSeconds(0.03f);
	// Steps of +0.05, +0.05, -0.05, -0.05 over 0.1 s make a rebound that ends where it began.
	var PosY = transform.position.y + 0.05f;var v2 = transform.position;v2.y = PosY;transform.position = v2;
	yield return new WaitForSeconds(0.02f);
	PosY = transform.position.y + 0.05f;v2 = transform.position;v2.y = PosY;transform.position = v2;
	yield return new WaitForSeconds(0.03f);
	PosY = transform.position.y - 0.05f;v2 = transform.position;v2.y = PosY;transform.position = v2;
	yield return new WaitForSeconds(0.02f);
	PosY = transform.position.y - 0.05f;v2 = transform.position;v2.y = PosY;transform.position = v2;
	yield return new WaitForSeconds(WaitDown);
	// Descent smooth time carries over from the last value, since FakeSpeed changes only while
	// moving.
	Signal = 1;GetComponent<AudioSource>().PlayOneShot(PistonDown_Audio); 
	}
	}
	
	public IEnumerator ChangeMoveUTD()
	{
	if(Signal == 10){
		yield return new WaitForSeconds(Wait - 0.5f);
		GetComponent<AudioSource>().PlayOneShot(PistonSteam_Audio); 
		Instantiate(Smoke,SmokePlace[0].position,SmokePlace[0].rotation);
		Instantiate(Smoke,SmokePlace[1].position,SmokePlace[1].rotation);
		yield return new WaitForSeconds(0.7f);
		// In UpToDown mode 1 means travel toward MinY, so this sends the piston down after the top
		// pause.
		Signal = 1;
		Trigger.GetComponent<Collider>().enabled = true;
		TriggerE.enabled =true;
		GetComponent<AudioSource>().PlayOneShot(PistonUp_Audio);
	}
	
	else{	
	yield return new WaitForSeconds(0.03f);
	var PosY = transform.position.y + 0.05f;var v2 = transform.position;v2.y = PosY;transform.position = v2;
	yield return new WaitForSeconds(0.02f);
	PosY = transform.position.y + 0.05f;v2 = transform.position;v2.y = PosY;transform.position = v2;
	yield return new WaitForSeconds(0.03f);
	PosY = transform.position.y - 0.05f;v2 = transform.position;v2.y = PosY;transform.position = v2;
	yield return new WaitForSeconds(0.02f);
	PosY = transform.position.y - 0.05f;v2 = transform.position;v2.y = PosY;transform.position = v2;
	yield return new WaitForSeconds(WaitDown);
	// 0 means travel toward MaxY here, ending the bottom pause with a rise.
	Signal = 0;GetComponent<AudioSource>().PlayOneShot(PistonDown_Audio); 
	}
	}
	
	
	/// <summary>
	/// Only Trigger is turned off; TriggerE stays on, and both return at the next top pause.
	/// </summary>
	public void TriggerOff () {Trigger.GetComponent<Collider>().enabled = false;}
}
