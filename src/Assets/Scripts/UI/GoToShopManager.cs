/*
 * Runs the shop panel shown when the player lacks coins. Start finds the shared GameDataManager on
 * the Startup object, and Update copies its Coins into the CoinNumber label every frame. BuyDollar
 * starts a store purchase for one of four packs. GoToShop, which GoTo_Scape reaches by sending the
 * GoToShop message, hides the two lose backgrounds, activates every child of ShopObject and blinks
 * NoCoin on and off.
 */
using System.Collections;
using UnityEngine;

public class GoToShopManager : MonoBehaviour
{
	public GUIText CoinNumber;
	public GameObject NoCoin;
	public GameObject LoseBack1;
	public GameObject LoseBack2;
	public GameObject ShopObject;
	public GameDataManager GameDataManagerComponent;
	
	public virtual void Start()
	{
		GameDataManagerComponent = (GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager);
	}
	
	public virtual void Update()
	{
		CoinNumber.text = string.Empty + GameDataManagerComponent.Coins;
	}
	
	/// <summary>
	/// Types 1 to 4 choose a pack. Any other value buys nothing, but the label is still refreshed.
	/// The label shows the new total only if Coins has already changed by the time BuyItem returns;
	/// if not, Update shows it on the next frame.
	/// </summary>
	public virtual void BuyDollar(int type)
	{
		switch (type)
		{
		case 1:
			Soomla.Store.StoreInventory.BuyItem(((Soomla.Store.VirtualItem) SoomlaStoreAssest.PACK_1).ItemId);
			break;
		case 2:
			Soomla.Store.StoreInventory.BuyItem(((Soomla.Store.VirtualItem) SoomlaStoreAssest.PACK_2).ItemId);
			break;
		case 3:
			Soomla.Store.StoreInventory.BuyItem(((Soomla.Store.VirtualItem) SoomlaStoreAssest.PACK_3).ItemId);
			break;
		case 4:
			Soomla.Store.StoreInventory.BuyItem(((Soomla.Store.VirtualItem) SoomlaStoreAssest.PACK_4).ItemId);
			break;
		}
		CoinNumber.text = string.Empty + GameDataManagerComponent.Coins;
	}
	
	public virtual IEnumerator GoToShop()
	{
		LoseBack1.SetActive(false);
		LoseBack2.SetActive(false);
		for (int ii = 0; ii < ShopObject.transform.childCount; ii++)
		{
			ShopObject.transform.GetChild(ii).gameObject.SetActive(true);
		}
		NoCoin.SetActive(true);
		NoCoin.SetActive(true);
		// The blink is timed in frames, not seconds: on for 40, off for 40, on for 50, off for 40,
		// on for 50, then off. That is 220 frames in all, so its real length depends on frame
		// rate.
		int j = 0;
		while (j < 40)
		{
			j++;
			yield return null;
		}
		NoCoin.SetActive(false);
		j = 0;
		while (j < 40)
		{
			j++;
			yield return null;
		}
		NoCoin.SetActive(true);
		j = 0;
		while (j < 50)
		{
			j++;
			yield return null;
		}
		NoCoin.SetActive(false);
		j = 0;
		while (j < 40)
		{
			j++;
			yield return null;
		}
		NoCoin.SetActive(true);
		j = 0;
		while (j < 50)
		{
			j++;
			yield return null;
		}
		NoCoin.SetActive(false);
	}
	
	public GoToShopManager()
	{
	}
}
