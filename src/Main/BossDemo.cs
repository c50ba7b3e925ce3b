/*
 * Holds a boss still through an intro delay, then each frame slerps it toward MovePOS and can ease
 * the main orthographic camera toward ZoomSize; the timed steps in Start gate Update through
 * Signal and B1.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class BossDemo : MonoBehaviour
{
	public bool  Move = true;
	public bool  Zoom;
	public Vector3  MovePOS;
	public float  Speed = 0.02f;
	public float  wait = 2.5f;
	public int  ZoomSize = 4;
	public float  ZoomSpeed = 0.02f;
	public bool Boos1;
	public float Boos1Wait = 1.5f;
	bool Signal;
	float Velocity;
	bool B1;
	
	public IEnumerator Start ()
	{
		
		yield return new WaitForSeconds(0.1f);
		// Player.PlayerDisable stays true for the wait seconds, until Signal is raised and the
		// boss starts moving.
		Player.PlayerDisable = true;
		yield return new WaitForSeconds(wait);
		Signal = true;
		Player.PlayerDisable = false;
		yield return new WaitForSeconds(Boos1Wait);
		B1 = true;
	}
	
	public void Update ()
	{
		if(Signal)
		{
			if(Move)
			{
					if(Boos1)
					{
						// Before B1 is set, only x is pulled toward MovePOS.x, at Speed*4, keeping
						// the current y and z.
						if(B1) transform.position = Vector3.Slerp(transform.position, MovePOS, Speed);
						else transform.position = Vector3.Slerp(transform.position,  new Vector3(MovePOS.x, transform.position.y, transform.position.z), Speed*4);
					}else  transform.position = Vector3.Slerp(transform.position, MovePOS, Speed);
			}
			// Velocity is SmoothDamp's carried state and must persist between frames.
			if(Zoom)Camera.main.orthographicSize = Mathf.SmoothDamp(Camera.main.orthographicSize, ZoomSize, ref Velocity,ZoomSpeed);
		}
	}
	
}
