/*
 * A campaign level tile that waits one frame, then asks the GameDataManager on the Startup object
 * whether its level is unlocked and how many stars it has. It shows the unlocked texture and up to
 * three stars. Clicking an unlocked tile pulses it and asks LevelLoader to load Level_Number.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelSelect	: MonoBehaviour
{
	public int Level_Number = 1;
	
	public  Texture2D Textur_ON;
	
	public GameObject[] Star;
	
	
	
	bool LevelOn = false;
	int LevelStar = 0;
	
	public GameDataManager GameDataManagerComponent;
	
	
	
	
	
public  virtual  IEnumerator  Start()
	{
		GameDataManagerComponent = GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager;	
		yield return null;
		GetLevelInfo();
		
		if(LevelOn)
			GetComponent<Renderer>().material.mainTexture = Textur_ON;
		
		Star[0].GetComponent<Renderer>().enabled = false;
		Star[1].GetComponent<Renderer>().enabled = false;
		Star[2].GetComponent<Renderer>().enabled = false;
		
		// Stars add up: a count of 2 lights Star[0] and Star[1], and any count above 3 still shows
		// three.
		if(LevelStar > 0 )
			Star[0].GetComponent<Renderer>().enabled = true;
		if(LevelStar > 1 )
			Star[1].GetComponent<Renderer>().enabled = true;
		if(LevelStar > 2 )
			Star[2].GetComponent<Renderer>().enabled = true;
	}

public  virtual  IEnumerator  OnMouseDown()
 	{
		if(LevelOn)
		{
		transform.localScale = transform.localScale + new Vector3(0.15f,0.15f,0);
		yield return new WaitForSeconds(0.2f);
		transform.localScale = transform.localScale - new Vector3(0.15f,0.15f,0);
		
		GameObject.Find("MenuController").SendMessage("ClickAudio");
		GameObject.Find("LevelLoader").SendMessage("Load",Level_Number);
		}
 	}


public virtual void  GetLevelInfo()
{
	// Unlocked means the number is at most LevelCount, so a LevelCount of 5 unlocks levels 1 to 5.
	if(GameDataManagerComponent.LevelCount < Level_Number)
		LevelOn = false;
	else
		LevelOn = true;
	
	LevelStar = GameDataManagerComponent.getLevelMedalStar(Level_Number);
}
}
