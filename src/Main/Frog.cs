/*
 * Animates a frog sprite: from idle it pecks whenever Time.time passes PelkTime, while Come and
 * Jump play their clip and return to idle. Update acts only while State is idle, so it starts no
 * peck while another clip is playing.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class Frog : MonoBehaviour
{
	public tk2dAnimatedSprite animSprite;
	    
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
				 StartCoroutine_Auto(Pelk());
			}	
		else Idle();
		}
	}
	
	public IEnumerator Come ()
	{
		State = "come";
		animSprite.Play("F_ToScreen");
		
		while (animSprite.isPlaying())
		{
			yield return null; 
		}
		Idle();
	}
	
	public void Idle ()
	{
		if(State == "idle")return;
		State = "idle";
		animSprite.Play("F_Idle");		
	}
	
	public IEnumerator Pelk ()
	{
		State = "pelk";
		animSprite.Play("F_Pelk");
		
		while (animSprite.isPlaying())
		{
			yield return null; 
		}
		
		// 2 plus Range(0, 3) schedules the next peck 2 to 5 seconds after this clip ends.
		PelkTime = Time.time + 2 + UnityEngine.Random.Range(0f, 3f );
		Idle();
	}

	public IEnumerator Jump ()
	{
		State = "jump";
		animSprite.Play("F_Jump");
		
		while (animSprite.isPlaying())
		{
			yield return null; 
		}
		Idle();
	}	

	public void Awake ()
	{
		animSprite = GetComponent<tk2dAnimatedSprite>();
	}
}
