/*
 * Pause button that opens the in-game menu. It sets GameControler.InMenu, pauses audio, stops time
 * and activates the menu and all its children. After 0.1 seconds of real time it restores its
 * pressed scale. OnMouseUp does nothing on Android, where Update starts OnTouchUp instead for
 * touches that begin on the GUITexture. Neither path does anything once GameWin or GameLose is
 * set.
 */
using System.Collections;
using UnityEngine;

public class Show_InGame_Menu : MonoBehaviour
{
	public GameObject InGameMenu;
	
	private float button_scale_X;
	
	private float button_scale_Y;
	
	public virtual void Start()
	{
		button_scale_X = transform.localScale.x;
		button_scale_Y = transform.localScale.y;
	}
	
	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			for (int j = 0; j < Input.touchCount; j++)
			{
				Touch touch = Input.GetTouch(j);
				// Only the Began phase counts, so a finger held down opens the menu once. Two
				// touches that begin on the button in the same frame start two coroutines.
				if (touch.phase == TouchPhase.Began && (GetComponent<GUITexture>() as GUITexture).HitTest(touch.position))
				{
					StartCoroutine_Auto(OnTouchUp());
				}
			}
		}
	}
	
	public virtual IEnumerator OnMouseUp()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			yield break;
		}
		// This makes the button do nothing on the win or lose screens.
		if (GameControler.GameWin || GameControler.GameLose)
		{
			yield break;
		}
		GameControler.InMenu = true;
		AudioListener.pause = true;
		transform.localScale = new Vector3(0.02f, 0.04f, transform.localScale.z);
		Time.timeScale = 0f;
		InGameMenu.SetActive(true);
		for (int i = 0; i < InGameMenu.transform.childCount; i++)
		{
			InGameMenu.transform.GetChild(i).gameObject.SetActive(true);
		}
		float T = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup - T < 0.1f) yield return null;
		transform.localScale = new Vector3(button_scale_X, button_scale_Y, transform.localScale.z);
	}
	
	public virtual IEnumerator OnTouchUp()
	{
		if (GameControler.GameWin || GameControler.GameLose)
		{
			yield break;
		}
		GameControler.InMenu = true;
		AudioListener.pause = true;
		transform.localScale = new Vector3(0.02f, 0.04f, transform.localScale.z);
		Time.timeScale = 0f;
		InGameMenu.SetActive(true);
		for (int i = 0; i < InGameMenu.transform.childCount; i++)
		{
			InGameMenu.transform.GetChild(i).gameObject.SetActive(true);
		}
		float T = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup - T < 0.1f) yield return null;
		transform.localScale = new Vector3(button_scale_X, button_scale_Y, transform.localScale.z);
	}
	
	public Show_InGame_Menu()
	{
	}
}
