/*
 * Season button that unlocks once GameDataManager.LevelCount reaches 31. Below that, Start swaps
 * in Textur_OFF and clicks do nothing. From 31 on, Update pulses the scale, and a click shows the
 * Autumn object, sets MainMenu.State to "World2" and plays "S_Left" on MainMenus.
 */
using System;
using UnityEngine;

[Serializable]
public class AutumnBTN : MonoBehaviour
{
	private GameObject MainMenus;

	public Texture2D Textur_OFF;

	public GameObject Autumn;

	private float XS;

	private float YS;

	private float MyScale;

	public GameDataManager GameDataManagerComponent;

	public void Start()
	{
		GameDataManagerComponent = GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager;
		MainMenus = GameObject.Find("MainMenus");
		if (GameDataManagerComponent.LevelCount < 31)
		{
			GetComponent<Renderer>().material.mainTexture = Textur_OFF;
		}
		MyScale = transform.localScale.x / 1.52f;
	}

	public void Update()
	{
		if (GameDataManagerComponent.LevelCount >= 31)
		{
			// PingPong keeps XS in 0..0.06 and YS in 0..0.01, and both turn every 0.18 s.
			// Subtracting half of each centres them, so with MyScale 1.0 x swings from 0.97 to
			// 1.03 and y from 0.995 to 1.005.
			XS = Mathf.PingPong(Time.time / 3f, 0.06f);
			YS = Mathf.PingPong(Time.time / 18f, 0.01f);
			Vector3 localScale = transform.localScale;
			localScale.x = MyScale + (XS - 0.03f);
			transform.localScale = localScale;
			localScale = transform.localScale;
			localScale.y = MyScale + (YS - 0.005f);
			transform.localScale = localScale;
		}
	}

	public void OnMouseUp()
	{
		if (GameDataManagerComponent.LevelCount >= 31)
		{
			Autumn.SetActive(true);
			for (int i = 0; i < Autumn.transform.childCount; i++)
			{
				Autumn.transform.GetChild(i).gameObject.SetActive(true);
				if (Autumn.transform.GetChild(i).childCount > 0)
				{
					for (int j = 0; j < Autumn.transform.GetChild(i).childCount; j++)
					{
						Autumn.transform.GetChild(i).GetChild(j).gameObject.SetActive(true);
					}
				}
			}
			MainMenu.State = "World2";
			MainMenus.GetComponent<Animation>().Play("S_Left");
		}
	}
}
