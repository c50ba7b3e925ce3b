/*
 * When play is set, sets the AudioSource volume from the saved Game_MusicVolume preference (0
 * mutes, otherwise 0.3), fixes the camera aspect outside the main menu, and after 0.1 s plus
 * WaitToPlay starts the audio.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class CameraSet : MonoBehaviour
{
  public float _Aspect = 1.6f;
  public float WaitToPlay;
  public bool play = true;
  public bool  MainMenu;
  
  public IEnumerator  Start ()
  {
    if(play)
    {
    if(PlayerPrefs.GetInt("Game_MusicVolume") == 0)GetComponent<AudioSource>().volume = 0;
    else GetComponent<AudioSource>().volume = 0.3f;
    }
  	
  	if(!MainMenu) GetComponent<Camera>().aspect = _Aspect;
  	yield return new WaitForSeconds(0.1f);
  	yield return new WaitForSeconds(WaitToPlay);
  	if(play)
  	{
  		GetComponent<AudioSource>().maxDistance = 30;
  		GetComponent<AudioSource>().Play();
  	}
  }
}
