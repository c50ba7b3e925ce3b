/*
 * Runs the splash step: it finds the GameDataManager and turns all three volume settings on when
 * Puffero_Volume is 0, whether unset or off. After 2.5 seconds it initializes the manager, marks
 * play as offline and asks LevelLoader to load the Menu scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine;
using System.Collections;
using Soomla.Store;

[System.Serializable]
public class StartUpGUI	: MonoBehaviour
{
private int width = 1618;
private int height = 910;
public GUISkin style;

private Matrix4x4 oldMatrix;
private Matrix4x4 tMatrix;

public GameDataManager GameDataManagerComponent;


bool StartLoading;

public  virtual  IEnumerator Start()
	{
			GameDataManagerComponent = GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager;	
			oldMatrix = GUI.matrix;
			// This scale matrix maps a 1618 by 910 design resolution onto the screen, so a screen
			// 809 wide gives an x scale of 0.5.
			tMatrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1.0f * Screen.width / width, 1.0f * Screen.height / height, 1));
		
		if(PlayerPrefs.GetInt("Puffero_Volume") == 0 )
		{
			PlayerPrefs.SetInt("Puffero_Volume",1);
			PlayerPrefs.SetInt("Game_Volume",1);
			PlayerPrefs.SetInt("Game_MusicVolume",1);
		}
			
			yield return new WaitForSeconds (2.5f);
			GameDataManagerComponent.initialize();
			
			GameData.Online = false;
			
			GameObject.Find("LevelLoader").SendMessage("LoadByName","Menu");
			
			StartLoading = true;
	}



}
