/*
 * Eases a camera toward the target point held in CameraPos. Start takes the first target from this
 * object's own position, caches the object named AdManager and this object's AudioSource, sets the
 * listener volume from the saved Game_Volume int, and starts the ad coroutine. SetPos, CameraMove
 * and GoTo only move the target. Update moves the camera and sets the static CameraInMove flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class MainMenuControler	: MonoBehaviour 
{
	[System.NonSerialized] public static string State;
	[System.NonSerialized] public static bool CameraInMove;
	public Transform _Camera;
	public float SmoothMove = 6;
	
	
	Vector2 CameraPos;

	GameObject AdManager;
	public AudioClip ClickSND;
	public AudioClip NextSND;
	AudioSource _audio;
	
	public  virtual void  Start()
	{
		CameraPos.x = transform.position.x;
		CameraPos.y = transform.position.y;
		
	AdManager = GameObject.Find("AdManager");
	_audio = GetComponent<AudioSource>();
		
 	StartCoroutine(RequestVideoAD());
		
	
	AudioListener.volume = PlayerPrefs.GetInt("Game_Volume");
	
	}
	
 	public virtual IEnumerator RequestVideoAD ( )
	{
		
		AdManager.SendMessage("HideBannerAD");
		yield return new WaitForSeconds(1);
		AdManager.SendMessage("CacheVideoAD");
		
	}
		
	public virtual void Update ()
	{
		// Lerp clamps Time.deltaTime * SmoothMove to 1, so with SmoothMove 6 at 60 fps each frame
		// covers a tenth of the remaining gap.
		_Camera.position = Vector3.Lerp(_Camera.position,new Vector3(CameraPos.x, CameraPos.y, -10), Time.deltaTime * SmoothMove);
		CameraInMove = Vector2.Distance(_Camera.position, CameraPos) > 0.1f;
	}

	public virtual void  SetPos( Vector2 pos)
	{
		CameraPos.x = pos.x;
		CameraPos.y = pos.y;	
	}
		
	public virtual void  CameraMove( Vector3 pos)
	{
		SetPos( new Vector2 (pos.x, pos.y) );
	}

		public virtual void  GoTo( Vector2 pos)
	{
		SetPos( new Vector2 (pos.x, pos.y) );
		_audio.PlayOneShot(ClickSND);
	}
	
	public virtual void  ClickAudio()
	{
		_audio.PlayOneShot(ClickSND);
	}
	
	public virtual void  MovekAudio()
	{
		_audio.PlayOneShot(NextSND);
	}
}
