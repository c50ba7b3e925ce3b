/*
 * Keeps a friend sprite hidden until Come is started, then shows it, plays its arrival clip and
 * moves into Foot, which enables Trigger for 3.5 seconds before playing the leave clip and hiding
 * again.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class Friend : MonoBehaviour
{
	public tk2dAnimatedSprite animSprite;
	public Collider Trigger;

	string State = "null";
	bool Signal ;
	
	public void  Start ()
	{
		State = "null";
		GetComponent<Renderer>().enabled = false;
		Trigger.enabled = false;
	}

	public void  Update ()
	{
	}

	public IEnumerator  Come ()
	{
		// Signal stays true from here until Foot finishes, so repeated Come calls during the visit
		// do nothing.
		if(Signal)yield break;
		
		State = "come";
		Signal = true;
		GetComponent<Renderer>().enabled = true;
	    animSprite.Play("FR_come");
		while (animSprite.isPlaying())
		{
			yield return null; 
		}
		StartCoroutine_Auto (Foot());
	}

	public IEnumerator Foot ()
	{
		State = "foot";
		animSprite.Play("FR_foot");
		Trigger.enabled = true;
		
		yield return new WaitForSeconds(3.5f);
		Trigger.enabled = false;

		animSprite.Play("FR_back");
		while (animSprite.isPlaying())
		{
			yield return null; 
		}
		GetComponent<Renderer>().enabled = false;
		State = "null";
		Signal = false;
	}

	public void Awake ()
	{
		animSprite = GetComponent<tk2dAnimatedSprite>();
	}
}
