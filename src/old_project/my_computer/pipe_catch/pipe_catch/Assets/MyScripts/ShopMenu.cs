/*
 * Shows the saved coin count from GameDataManager in the CoinNumber text mesh when this menu
 * starts.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ShopMenu : MonoBehaviour
{
	private GameObject CoinNumber;

	public GameDataManager GameDataManagerComponent;

	public IEnumerator Start()
	{
		GameDataManagerComponent = GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager;
		// Start runs as a coroutine, and this yield defers the CoinNumber lookup to the next
		// frame.
		yield return null;
		CoinNumber = GameObject.Find("CoinNumber");
		CoinNumber.GetComponent<TextMesh>().text = GameDataManagerComponent.Coins.ToString();
	}

	public void Update()
	{
	}
}
