/*
 * Shop button for a power item. A press shrinks the button for ten frames, then buys with
 * ShopPowerItem if Coins covers Price, or sends GoToShop to ShopManager. ShopPowerItem adds Value
 * to the item's stored count when that count is below PowerLimit, deducts Price from Coins and
 * refreshes both labels.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;

[System.Serializable]
public class BuyPower : MonoBehaviour
{
	public GameObject ShopManager;
	
	public UnityEngine.GUIText LimitNumberText;
	
	public int Price=  5000;
	
	public int Value=  15;
	
	public string ItemID=string.Empty;
	
	public UnityEngine.GUIText CoinNumber;
	
	/// <summary>
	/// Purchase cap shown as "count/limit" on LimitNumberText.
	/// </summary>
	private int PowerLimit=  60;
	
	private float button_scale_X;
	
	private float button_scale_Y;
	
	public GameDataManager GameDataManagerComponent;
	public virtual void  Start()
	{
		GameDataManagerComponent = GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager;
		button_scale_X = this.transform.localScale.x;
		button_scale_Y = this.transform.localScale.y;
		
		LimitNumberText.text = string.Empty + GameDataManagerComponent.getItem(ItemID) + "/" + PowerLimit;
		
	}
	public virtual IEnumerator OnMouseUp()
	{
		this.transform.localScale = new Vector3(0.01f, 0.02f, this.transform.localScale.z);
		
		for (int i = 0; i < 10; i++)
		{
			yield return null;
		}
		
		this.transform.localScale = new Vector3(button_scale_X, button_scale_Y, this.transform.localScale.z);
		
		// The coin check is made after the shrink delay, so it uses the balance at that moment.
		if (GameDataManagerComponent.Coins >= Price)
		{
			ShopPowerItem();
		}
		else
		{
			this.ShopManager.SendMessage("GoToShop");
		}
	}
	public virtual void  ShopPowerItem()
	{
		int ItemPowerValue = 0;
		int CoinsNumber = 0 ;
		
		// The cap is checked before adding, so from 50 the count becomes 65; at 60 or more nothing
		// is bought and no coins are taken.
		if (GameDataManagerComponent.getItem(ItemID) < PowerLimit)
		{
			ItemPowerValue = GameDataManagerComponent.getItem(ItemID) + Value;
			GameDataManagerComponent.setItem(ItemID , ItemPowerValue);
			
			// The new balance is written back and shown in one step, so the label matches the
			// stored coins.
			CoinsNumber = GameDataManagerComponent.Coins - Price;
			GameDataManagerComponent.Coins = CoinsNumber;
			CoinNumber.text = string.Empty + CoinsNumber;
			LimitNumberText.text = string.Empty + GameDataManagerComponent.getItem(ItemID) + "/" + PowerLimit;
		}
		
		
	}
}
