using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ShopMenu : MonoBehaviour
{
	private GameObject CoinNumber;

	public GameDataManager GameDataManagerComponent;

	public IEnumerator Start()
	{
		GameDataManagerComponent = GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager;
		yield return null;
		CoinNumber = GameObject.Find("CoinNumber");
		((TextMesh)CoinNumber.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(string.Empty, GameDataManagerComponent.Coins);
	}

	public void Update()
	{
	}
}
