/*
 * Back button from the level list to the worlds list. It reverses the L_Back_S clip on MainMenus
 * at half speed and waits for it to finish. It then deactivates the four season objects and sets
 * MainMenu.State to Worlds. InUse ignores releases while the clip plays.
 */
using System.Collections;
using UnityEngine;

public class BackToWorlds_BTN : MonoBehaviour
{
	GameObject MainMenus;
	
	bool InUse;
	
	public GameObject Spring;
	public GameObject Summer;
	public GameObject Autumn;
	public GameObject Winter;
	
	public virtual void Start()
	{
		MainMenus = GameObject.Find("MainMenus");
	}
	
	public virtual void Update()
	{
	}
	
	int Close;
	
	public virtual void GetClose(int season)
	{
		Close = season;
	}
	
	public virtual IEnumerator OnMouseUp()
	{
		if (InUse)
		{
			yield break;
		}
		InUse = true;
		MainMenus.GetComponent<Animation>()["L_Back_S"].speed = -0.5f;
		MainMenus.GetComponent<Animation>()["L_Back_S"].time = MainMenus.GetComponent<Animation>()["L_Back_S"].length;
		MainMenus.GetComponent<Animation>().Play("L_Back_S");
		while (MainMenus.GetComponent<Animation>().IsPlaying("L_Back_S"))
		{
			yield return null;
		}
		// All four season objects are hidden, whichever one was open.
		Spring.SetActive(false);
		Summer.SetActive(false);
		Autumn.SetActive(false);
		Winter.SetActive(false);
		MainMenu.State = "Worlds";
		InUse = false;
	}
	public BackToWorlds_BTN()
	{
	}
}
