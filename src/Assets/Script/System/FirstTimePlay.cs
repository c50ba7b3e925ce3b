/*
 * On the first run, when PlayTime reads 0, sets it to 1 and adds 10000 coins to the Startup
 * object's GameDataManager.
 */
using UnityEngine;

[System.Serializable]
public class FirstTimePlay : MonoBehaviour
{
	public  GameDataManager GameDataManagerComponent;
	//----------------------------------
	public void Start()
	{
		GameDataManagerComponent = GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager;
		if(PlayerPrefs.GetInt("PlayTime") == 0)
		{
			PlayerPrefs.SetInt("PlayTime",1);
			GameDataManagerComponent.Coins += 10000;		
		}
	}
}
