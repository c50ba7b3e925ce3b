/*
 * Pages through the Seasons objects, leaving only the selected one active. It hides Back on index
 * 0 and Next on index 3. NextSeason and BackSeason arrive by message and keep the index within 0
 * to 3 before redrawing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class LevelsManager	: MonoBehaviour
{
	public GameObject[] Seasons;
	public GameObject NextBTN ;
	public GameObject BackBTN ;
	
	
	int SeasonSelect = 0;
	
	
	public virtual IEnumerator  Start()
	{
		yield return new WaitForSeconds(0.1f);
		SetSeason ();
	}
	
	public virtual void  SetSeason()
	{
		
		for(var i = 0 ; i <  Seasons.Length ; i++)
			Seasons[i].SetActive(false);
		// Index 3 is the fixed last page, so Seasons must hold at least four entries.
		Seasons[SeasonSelect].SetActive(true);
		
		if(SeasonSelect == 0)
			BackBTN.SetActive(false);
		else
			BackBTN.SetActive(true);
		
		if(SeasonSelect == 3)
			NextBTN.SetActive(false);
		else
			NextBTN.SetActive(true);
	}
	
	
	public virtual void  NextSeason(){
		if(SeasonSelect < 3){
			SeasonSelect++;
			SetSeason();
		}	 
	}
	
	
	public virtual void  BackSeason(){
		
		if(SeasonSelect > 0){
			SeasonSelect--;
			SetSeason();
		}	 
	}
}
