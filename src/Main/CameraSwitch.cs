/*
 * Moves the camera between its starting position and SwitchPos depending on where the object named
 * Player stands. Start records MainPos; Update smooth-damps toward SwitchPos once the player
 * passes UpLimit on y or SideLimit on x, and back toward MainPos otherwise.
 */
using UnityEngine;
using System;
[System.Serializable]
public class CameraSwitch : MonoBehaviour
{
	GameObject _Player;
	
	public Vector3 SwitchPos;
	
	public bool  MoveUp;
	public float  UpLimit ;
	
	public bool  MoveSide;
	public float  SideLimit;
	
	Vector3 velocity;
	Vector3 MainPos;
	
	public void Start ()
	{
		_Player = GameObject.Find("Player");
		MainPos = transform.position;
	}
	
	public void Update ()
	{
		if(MoveUp)
		{
			if(_Player.transform.position.y > UpLimit)transform.position = Vector3.SmoothDamp(transform.position, SwitchPos, ref velocity, 0.4f); 
			else 	transform.position = Vector3.SmoothDamp(transform.position, MainPos, ref velocity, 0.4f); 
		}
		
		if(MoveSide)
		{
			// The sign of SideLimit sets the direction: if positive, the camera switches when
			// player x exceeds it; if zero or negative, it switches when x is below it, so a limit
			// of -5 switches at x = -6.
			if(SideLimit>0)
			{
				if(_Player.transform.position.x > SideLimit)transform.position = Vector3.SmoothDamp(transform.position, SwitchPos, ref velocity, 0.4f); 
				else 	transform.position = Vector3.SmoothDamp(transform.position, MainPos, ref velocity, 0.4f); 
			}else
			{
				if(_Player.transform.position.x < SideLimit)transform.position = Vector3.SmoothDamp(transform.position, SwitchPos, ref velocity, 0.4f); 
				else 	transform.position = Vector3.SmoothDamp(transform.position, MainPos, ref velocity, 0.4f); 
			}
		}
	}
	
}
