/*
 * Level-select button for campaign levels. After fetching GameDataManager and waiting 0.1 seconds,
 * it marks the level locked when LevelCount is below Level_Number. A locked button shows
 * Textur_OFF and hides its two number objects. Up to three stars are shown from the saved star
 * count. Clicking an unlocked button enlarges it briefly and then sends Load with Level_Number to
 * the LevelLoader object.
 */
using System.Collections;
using UnityEngine;

public class LevelS_BTN : MonoBehaviour
{
	public int Level_Number;
	
	public Texture2D Textur_OFF;
	
	public GameObject Num1;
	
	public GameObject Num2;
	
	bool LevelOn;
	
	int LevelStar;
	
	public GameObject[] Star;
	
	public GameDataManager GameDataManagerComponent;
	
	public LevelS_BTN()
	{
		Level_Number = 1;
	}
	
	public virtual IEnumerator Start()
	{
		GameDataManagerComponent = (GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager);
		// Clicks during this wait find LevelOn still false, so they are ignored.
		yield return new WaitForSeconds(0.1f);
		GetLevelInfo();
		if (!LevelOn)
		{
			GetComponent<Renderer>().material.mainTexture = Textur_OFF;
			Num1.GetComponent<Renderer>().enabled = false;
			Num2.GetComponent<Renderer>().enabled = false;
		}
		else
		{
			Num1.GetComponent<Renderer>().enabled = true;
			Num2.GetComponent<Renderer>().enabled = true;
		}
		Star[0].GetComponent<Renderer>().enabled = false;
		Star[1].GetComponent<Renderer>().enabled = false;
		Star[2].GetComponent<Renderer>().enabled = false;
		// Stars fill in order: a count of 2 shows Star[0] and Star[1]. Any count above 3 still
		// shows three.
		if (LevelStar > 0)
		{
			Star[0].GetComponent<Renderer>().enabled = true;
		}
		if (LevelStar > 1)
		{
			Star[1].GetComponent<Renderer>().enabled = true;
		}
		if (LevelStar > 2)
		{
			Star[2].GetComponent<Renderer>().enabled = true;
		}
	}
	
	public virtual IEnumerator OnMouseDown()
	{
		if (LevelOn)
		{
			// The button grows by 0.15 and shrinks by the same amount, relative to its current
			// scale.
			transform.localScale = transform.localScale + new Vector3(0.15f, 0.15f, 0);
			yield return new WaitForSeconds(0.2f);
			transform.localScale = transform.localScale - new Vector3(0.15f, 0.15f, 0);
			GameObject.Find("LevelLoader").SendMessage("Load", Level_Number);
		}
	}
	
	public virtual void GetLevelInfo()
	{
		// A Level_Number equal to LevelCount is unlocked, so LevelCount 4 opens levels 1 to 4.
		if (GameDataManagerComponent.LevelCount < Level_Number)
		{
			LevelOn = false;
		}
		else
		{
			LevelOn = true;
		}
		LevelStar = GameDataManagerComponent.getLevelMedalStar(Level_Number);
	}
}
