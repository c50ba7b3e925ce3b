/*
 * Shop entry. Start and UpdateTick show the Tick object only when GameDataManager holds more than
 * zero of ItemName. A click packs the name, price and Script text into a shopItem and sends it as
 * the "Shop" message to the ShopWindow object, whose component opens the buy dialog.
 */
using System;
using UnityEngine;

[Serializable]
public class ShopItem : MonoBehaviour
{
	public string ItemName;

	public int Price;

	public string Script;

	private GameObject ShopWindow;

	public GameObject Tick;

	public GameDataManager GameDataManagerComponent;

	public ShopItem()
	{
		ItemName = string.Empty;
		Script = string.Empty;
	}

	public void Start()
	{
		ShopWindow = GameObject.Find("ShopWindow");
		GameDataManagerComponent = GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager;
		if (GameDataManagerComponent.getItem(ItemName) > 0)
		{
			Tick.SetActive(true);
		}
		else
		{
			Tick.SetActive(false);
		}
	}

	public void OnMouseUp()
	{
		shopItem shopItem = new shopItem();
		shopItem.Name = ItemName;
		shopItem.Price = Price;
		shopItem.Script = Script;
		ShopWindow.SendMessage("Shop", shopItem);
	}

	public void UpdateTick()
	{
		if (GameDataManagerComponent.getItem(ItemName) > 0)
		{
			Tick.SetActive(true);
		}
		else
		{
			Tick.SetActive(false);
		}
	}
}
