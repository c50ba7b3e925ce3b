using System;
using UnityEngine;

[Serializable]
public class CloseBuyMenu : MonoBehaviour
{
	public GameObject BuyMenu;

	public void OnMouseUp()
	{
		bool flag = true;
		if (BuyMenu.activeInHierarchy == flag)
		{
			BuyMenu.SetActive(false);
		}
	}
}
