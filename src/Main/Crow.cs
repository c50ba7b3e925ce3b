/*
 * Drives a crow sprite through a small random loop: after idling until PelkTime it either pecks or
 * looks, and a look continues into a caw that plays a sound, spawns a Crow_An copy at An_Place
 * pushed downward, then pecks. Each coroutine waits for its tk2d clip to finish, and because
 * Update acts only while State is idle, it starts nothing new while a clip runs.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class Crow : MonoBehaviour
{
	public tk2dAnimatedSprite animSprite;

	public Transform Crow_An;
	public Transform An_Place;
	
	public float RandomSpeed = 2;
	public AudioClip Crow_Audio;
	
	string State = "null";
	
	float PelkTime;
	
	    
	
	public void  Start ()
	{
		Idle();
	}
	public void  Update ()
	{
		if(State == "idle")
		{
			if (Time.time > PelkTime)
			{
				if(UnityEngine.Random.Range(0,2) == 0)	StartCoroutine_Auto(Pelk());	
				else StartCoroutine_Auto(Look());
			}	
		else Idle();
		}
	}
	
	public void Idle ()
	{
		if(State == "idle")return;
		State = "idle";
		animSprite.Play("Crow_Idle");		
	}
	
	public IEnumerator Pelk ()
	{
		State = "pelk";
		animSprite.Play("Crow_Pelk");
		
		while (animSprite.isPlaying())
		{
			yield return null; 
		}
		
		// With RandomSpeed 2 this is the float Range(0, 3), so the next action comes 2 to 5
		// seconds later.
		PelkTime = Time.time + RandomSpeed + UnityEngine.Random.Range(0, RandomSpeed + 1);
		Idle();
	}

	public IEnumerator Look ()
	{
		State = "look";
		animSprite.Play("Crow_Look");
		
		while (animSprite.isPlaying())
		{
			yield return null; 
		}
		
		PelkTime = Time.time + RandomSpeed + UnityEngine.Random.Range(0, RandomSpeed );
		StartCoroutine_Auto (Ghar());
	}

	public IEnumerator Ghar ()
	{
		State = "ghar";
		animSprite.Play("Crow_Ghar");
		GetComponent<AudioSource>().PlayOneShot(Crow_Audio);
		while (animSprite.isPlaying())
		{
			yield return null; 
		}
		var AN = (Transform)Instantiate(Crow_An,new Vector3(An_Place.transform.position.x,An_Place.transform.position.y,An_Place.transform.position.z),Quaternion.identity);
		AN.GetComponent<Rigidbody>().AddForce(0,-1000,0);
		StartCoroutine_Auto (Pelk());
	}	

	public void Awake ()
	{
		animSprite = GetComponent<tk2dAnimatedSprite>();
	}
}
