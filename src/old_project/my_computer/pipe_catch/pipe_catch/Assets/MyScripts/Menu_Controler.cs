/*
 * Shows one of three pages (Main, Worlds or World1) according to the static State string, which
 * button scripts set on click. Each frame, Update starts the matching page's transition coroutine
 * while that page is still inactive.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Menu_Controler : MonoBehaviour
{
	[NonSerialized]
	public static string State = "Main";

	public GameObject Main_Page;

	public GameObject Worlds_Page;

	public GameObject World1_Page;

	public void Start()
	{
		// GetInt returns 0 for a missing key, so a first run stores 1 and level 1 counts as
		// unlocked.
		if (PlayerPrefs.GetInt("LevelCount") == 0)
		{
			PlayerPrefs.SetInt("LevelCount", 1);
		}
	}

	public void Update()
	{
		// This check is polled every frame. During a delayed transition the page is still
		// inactive, so further copies of the coroutine can start; they all end in the same page
		// state.
		if (State == "Main")
		{
			bool activeInHierarchy = Main_Page.activeInHierarchy;
			if (!activeInHierarchy)
			{
				StartCoroutine_Auto(Go_To_Main());
			}
		}
		if (State == "Worlds")
		{
			bool activeInHierarchy2 = Worlds_Page.activeInHierarchy;
			if (!activeInHierarchy2)
			{
				StartCoroutine_Auto(Go_To_Worlds());
			}
		}
		if (State == "World1")
		{
			bool activeInHierarchy3 = World1_Page.activeInHierarchy;
			if (!activeInHierarchy3)
			{
				StartCoroutine_Auto(Go_To_World1());
			}
		}
	}

	public IEnumerator Go_To_Worlds()
	{
		yield return new WaitForSeconds(0.2f);
		Worlds_Page.SetActive(true);
		yield return new WaitForSeconds(0.05f);
		Main_Page.SetActive(false);
		World1_Page.SetActive(false);
	}

	public IEnumerator Go_To_World1()
	{
		World1_Page.SetActive(true);
		yield return new WaitForSeconds(0.25f);
		Worlds_Page.SetActive(false);
		Main_Page.SetActive(false);
	}

	public IEnumerator Go_To_Main()
	{
		yield return new WaitForSeconds(0.25f);
		Main_Page.SetActive(true);
		Worlds_Page.SetActive(false);
		World1_Page.SetActive(false);
	}
}
