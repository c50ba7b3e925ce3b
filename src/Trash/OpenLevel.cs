/*
 * After a two-second wait, writes four shop item counts set in the inspector into the
 * GameDataManager on the Startup object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable ()]
public class OpenLevel : MonoBehaviour { 

	public bool Enable;
	
	public int LevelNumber;
	public int CampaignLevelNumber;


	public int Shield;
	public int Magnet;
	public int Heart;
	public int SuperPuff;



	public GameDataManager GameDataManagerComponent;
	
	
	public virtual IEnumerator Start (){
	
		// An object named Startup must exist when Start runs, otherwise Find returns null.
		GameDataManagerComponent = GameObject.Find ("Startup").GetComponent ("GameDataManager") as GameDataManager;

		yield return new WaitForSeconds(2F);


		GameDataManagerComponent.setItem("ShieldShop", Shield);
		GameDataManagerComponent.setItem("MagnetShop", Magnet);
		GameDataManagerComponent.setItem("HeartShop", Heart);
		GameDataManagerComponent.setItem("PowerpuffShop", SuperPuff);
		
	}
}
