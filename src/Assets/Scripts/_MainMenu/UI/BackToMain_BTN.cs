/*
 * Back button that plays the S_Back_M clip on MainMenus in reverse at half speed, waits for it to
 * end, and then sets MainMenu.State to Main. InUse drops any release that arrives while the clip
 * runs.
 */
using System.Collections;
using UnityEngine;

public class BackToMain_BTN : MonoBehaviour
{
	public virtual void Start()
	{
		MainMenus = GameObject.Find("MainMenus");
	}
	
	public virtual void Update()
	{
	}
	
	public virtual IEnumerator OnMouseUp()
	{
		if (InUse)
		{
			yield break;
		}
		InUse = true;
		MainMenus.GetComponent<Animation>()["S_Back_M"].speed = -0.5f;
		// The clip starts at its full length so that the negative speed plays it from the end back
		// to the start.
		MainMenus.GetComponent<Animation>()["S_Back_M"].time = MainMenus.GetComponent<Animation>()["S_Back_M"].length;
		MainMenus.GetComponent<Animation>().Play("S_Back_M");
		while (MainMenus.GetComponent<Animation>().IsPlaying("S_Back_M"))
		{
			yield return null;
		}
		MainMenu.State = "Main";
		InUse = false;
	}
	
	GameObject MainMenus;
	
	bool InUse;
	
	public BackToMain_BTN()
	{
	}
}
