/*
 * Each time it starts, overwrites saved PlayerPrefs with 50000 coins and with zero for the
 * TurboShop, FireShop and TimeShop keys.
 */
using System;
using UnityEngine;

[Serializable]
public class CoinTest : MonoBehaviour
{
	public CoinTest()
	{
	}

	public void Start()
	{
		PlayerPrefs.SetInt("GameCoinsNumber", 50000);
		PlayerPrefs.SetInt("TurboShop", 0);
		PlayerPrefs.SetInt("FireShop", 0);
		PlayerPrefs.SetInt("TimeShop", 0);
	}

	public void Update()
	{
	}
}
