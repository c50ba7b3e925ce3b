/*
 * A survival level tile that waits 0.1 seconds and reads unlock state and a medal value from the
 * GameDataManager with the "survival" key. It maps that value onto four medal renderers. Clicking
 * an unlocked tile pulses it and loads Level_Number plus 36 through LevelLoader.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelSelectSurvival	: MonoBehaviour
{
	public int Level_Number = 1;
	
	public  Texture2D Textur_ON;
	
	public GameObject Medal1;
	public GameObject Medal2;
	public GameObject Medal3;
	public GameObject Medal4;
	
	
	bool LevelOn = false;
	int LevelMedal = 0;
	
	public GameDataManager GameDataManagerComponent;
	
	
	
	
	
public  virtual  IEnumerator  Start()
	{
		
		GameDataManagerComponent = GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager;	
			
			
		yield return new WaitForSeconds(0.1f);
		GetLevelInfo();
		
		if(LevelOn)
			GetComponent<Renderer>().material.mainTexture = Textur_ON;
		
		Medal1.GetComponent<Renderer>().enabled = false;
		Medal2.GetComponent<Renderer>().enabled = false;
		Medal3.GetComponent<Renderer>().enabled = false;
		Medal4.GetComponent<Renderer>().enabled = false;
		
		// Values 1 to 5 light Medal1 to Medal3 in turn, and 4 and 5 also give Medal2 and then
		// Medal1 Medal3's texture. Six or more hides those three and shows only Medal4. For
		// example, 4 lights all three, with Medal2 retextured.
		if(LevelMedal > 0 && LevelMedal < 6)
		{
			if(LevelMedal > 4)
				Medal1.GetComponent<Renderer>().material.mainTexture = Medal3.GetComponent<Renderer>().material.mainTexture;
			Medal1.GetComponent<Renderer>().enabled = true;
		}
		if(LevelMedal > 1 && LevelMedal < 6)
		{
			
			if(LevelMedal > 3)
				Medal2.GetComponent<Renderer>().material.mainTexture = Medal3.GetComponent<Renderer>().material.mainTexture;
			Medal2.GetComponent<Renderer>().enabled = true;
		}
		if(LevelMedal > 2 && LevelMedal < 6)
			Medal3.GetComponent<Renderer>().enabled = true;
		if(LevelMedal > 5 )
			Medal4.GetComponent<Renderer>().enabled = true;
	}

public  virtual  IEnumerator  OnMouseDown()
 	{
		if(LevelOn)
		{
		transform.localScale = transform.localScale + new Vector3(0.15f,0.15f,0);
		yield return new WaitForSeconds(0.2f);
		transform.localScale = transform.localScale - new Vector3(0.15f,0.15f,0);
		
		GameObject.Find("MenuController").SendMessage("ClickAudio");
		// Survival levels sit 36 above the tile number, so tile 1 requests level 37.
		GameObject.Find("LevelLoader").SendMessage("Load",Level_Number+36);
		}
 	}


public virtual void  GetLevelInfo()
{
	if(GameDataManagerComponent.LevelCountSurvival < Level_Number)
		LevelOn = false;
	else
		LevelOn = true;
	
	LevelMedal = GameDataManagerComponent.getLevelMedalStar(Level_Number,"survival");
}
}
