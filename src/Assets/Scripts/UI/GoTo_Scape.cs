/*
 * Lets the player pay 5000 coins to skip the current level. After a ten-frame press pulse, it
 * either records score 1000 and one star for this scene index, deducts the coins and loads the
 * next scene, or opens the shop when coins fall short.
 */
using System.Collections;
using UnityEngine;

public class GoTo_Scape : MonoBehaviour
{
	public GameObject ShopManager;
	
	public GameObject ShopObject;
	
	private float button_scale_X;
	
	private float button_scale_Y;
	
	public GameDataManager GameDataManagerComponent;
	
	public virtual void Start()
	{
		GameDataManagerComponent = (GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager);
		button_scale_X = transform.localScale.x;
		button_scale_Y = transform.localScale.y;
		// When LevelCount is above the loaded scene index, for example 5 against scene 3, the
		// button's texture is hidden.
		if (GameDataManagerComponent.LevelCount > Application.loadedLevel)
		{
			(GetComponent<GUITexture>() as GUITexture).enabled = false;
		}
	}
	
	public virtual IEnumerator OnMouseUp()
	{
		transform.localScale = new Vector3(0.02f, 0.04f, transform.localScale.z);
		int i = 0;
		while (i < 10)
		{
			i++;
			yield return null;
		}
		transform.localScale = new Vector3(button_scale_X, button_scale_Y, transform.localScale.z);
		// Exactly 5000 coins is enough, since the test is >=.
		if (GameDataManagerComponent.Coins >= 5000)
		{
			GameDataManagerComponent.setLevelScore(Application.loadedLevel, 1000);
			GameDataManagerComponent.setLevelCampaignStar(Application.loadedLevel, 1);
			GameDataManagerComponent.Coins -= 5000;
			Time.timeScale = 1f;
			Application.LoadLevel(Application.loadedLevel + 1);
		}
		else
		{
			for (int j = 0; j < ShopObject.transform.childCount; j++)
			{
				ShopObject.transform.GetChild(j).gameObject.SetActive(true);
			}
			// GoToShopManager receives this and runs its blink sequence.
			ShopManager.SendMessage("GoToShop");
		}
	}
	
	public GoTo_Scape()
	{
	}
}
