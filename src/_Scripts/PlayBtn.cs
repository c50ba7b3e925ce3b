/*
 * A general menu button set up by inspector flags. After a 0.1 second pulse it either triggers
 * sharing or sends GoTo with GoToPos to the menu controller. It can then switch which level list
 * or info panel is shown.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayBtn	: MonoBehaviour
{
	public  GameObject MenuControler;
	public Vector2 GoToPos;
		
		public bool Campagne;
		public bool Survival;
		
	public 	GameObject CampagneLevels;
	public 	GameObject SurvivalLevels;
	
	public bool Share;
	public bool Stat;
	public bool Cridits;
	public 	GameObject StatsPanle;
	public 	GameObject CriditsPanle;

	private  Vector3 BtnScale;
	
	public PlayBtn()
	{
		
	}
public virtual void  Start()
{
	BtnScale = transform.localScale;

}

public  virtual  IEnumerator  OnMouseDown()
 	{
		transform.localScale = transform.localScale * 1.2f;
		yield return new WaitForSeconds(0.1f);
		transform.localScale = BtnScale;
		
		// Share buttons skip GoTo and only play the click sound, but the panel flags below still
		// apply.
		if(Share)
		{
			
			GameObject.Find("GeneralSharing").SendMessage("OnAndroidMediaSharingClick");
			MenuControler.SendMessage("ClickAudio");
		}
		else
		MenuControler.SendMessage("GoTo",GoToPos);
		
		// If both flags in a pair are set, the later block runs last and wins.
		if(Campagne)
		{
			CampagneLevels.SetActive(true);
			SurvivalLevels.SetActive(false);
		}
		if(Survival)
		{
			CampagneLevels.SetActive(false);
			SurvivalLevels.SetActive(true);
		}
		
		
		if(Stat)
		{
			StatsPanle.SetActive(true);
			CriditsPanle.SetActive(false);
		}
		if(Cridits)
		{
			StatsPanle.SetActive(false);
			CriditsPanle.SetActive(true);
		}
	
 	}
}
