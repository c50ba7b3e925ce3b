/*
 * Clicking hides the BuyMenu object if it is currently active in the hierarchy.
 */
using System;
using UnityEngine;

[Serializable]
public class CloseBuyMenu : MonoBehaviour
{
	public GameObject BuyMenu;

	public void OnMouseUp()
	{
		if (BuyMenu.activeInHierarchy)
		{
			BuyMenu.SetActive(false);
		}
	}
}
