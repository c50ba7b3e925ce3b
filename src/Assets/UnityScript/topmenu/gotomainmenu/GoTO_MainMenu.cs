/*
 * Returns to the main menu. It restores time scale, sets Menu_Controler.State to "World1", and
 * shrinks the button for 0.2 s. It then clears GameControler.InMenu, unpauses audio and loads the
 * "Menu" scene.
 */
using Application = UnityEngine.Application;
using Input = UnityEngine.Input;
using Mathf = UnityEngine.Mathf;
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class GoTO_MainMenu : MonoBehaviour
{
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
		// Time scale is reset before the scaled-time wait; at 0 the coroutine would stall.
		Time.timeScale = 1;
		Menu_Controler.State = "World1";
		yield return new WaitForSeconds (0.2f);
		this.transform.localScale = new Vector3(button_scale_X, button_scale_Y, this.transform.localScale.z);
		GameControler.InMenu = false;
		AudioListener.pause = false;
		// The static flags are set before the load, so the menu scene starts with them already in
		// place.
		Application.LoadLevel("Menu");
	}
}
