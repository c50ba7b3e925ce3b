/*
 * Clicking opens BuyMenu when it is not active in the hierarchy and switches on each of its direct
 * children; grandchildren keep their own state.
 */
using System;
using UnityEngine;

[Serializable]
public class CoinShopBTN : MonoBehaviour
{
	public GameObject BuyMenu;

	public void Start()
	{
	}

	public void Update()
	{
	}

	public void OnMouseUp()
	{
		if (!BuyMenu.activeInHierarchy)
		{
			BuyMenu.SetActive(true);
			for (int index = 0; index < BuyMenu.transform.childCount; index++)
			{
				BuyMenu.transform.GetChild(index).gameObject.SetActive(true);
			}
		}
	}
}
