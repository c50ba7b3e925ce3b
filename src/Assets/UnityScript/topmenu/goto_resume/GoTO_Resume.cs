/*
 * Resumes play from the in-game menu: restores time scale, shrinks the button for 0.1 s, then
 * clears GameControler.InMenu, hides InGameMenu and unpauses audio.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;

[System.Serializable]
public class GoTO_Resume : MonoBehaviour
{
	public GameObject InGameMenu;
	
	private float button_scale_X;
	
	private float button_scale_Y;
	
	public virtual void  Start()
	{
		button_scale_X = this.transform.localScale.x;
		button_scale_Y = this.transform.localScale.y;
	}
	public virtual IEnumerator OnMouseUp()
	{
		this.transform.localScale = new Vector3(0.02f, 0.04f, this.transform.localScale.z);
		// WaitForSeconds runs on scaled time, so timeScale must be 1 first, or a paused game would
		// never finish the wait.
		Time.timeScale = 1;
		yield return new WaitForSeconds (0.1f);
		this.transform.localScale = new Vector3(button_scale_X, button_scale_Y, this.transform.localScale.z);
		GameControler.InMenu = false;
		InGameMenu.SetActive(false);
		AudioListener.pause = false;
	}
}
