/*
 * Runs a shop screen with two browsable item lists, power and update, plus bank and free-coin
 * panels, all driven by messages from buttons. State picks the list that ItemNumber indexes.
 * Changeitem steps through that list with wraparound, ChangeType swaps panels and resets the
 * index, and SetItem redraws the icon, price, name and owned tick. Buy spends the coins held by
 * GameDataManager: power items stack up to PowerLimit, and update items are bought once. NoMoney
 * briefly swaps the buy button for a warning, and switching items or panels cancels it.
 */
using System;
using UnityEngine;

[Serializable]
public class shopItem
{
	public System.String Type;

	public System.String ID;

	public System.String Name;

	public System.String Name2;

	public System.Int32 Price;

	public System.Int32 Value;

	public System.String Script;

	public Texture2D Icon;

	public shopItem()
	{
		Type = System.String.Empty;
		ID = System.String.Empty;
		Name = System.String.Empty;
		Name2 = System.String.Empty;
		Script = System.String.Empty;
	}
}

[Serializable]
public class ShopManager : MonoBehaviour
{
	public shopItem[] PowerItems;

	public shopItem[] UpdateItems;

	public GameObject ItemObject;

	public TextMesh Price;

	public TextMesh Name;

	public Renderer CoinObject;

	public Renderer Tick;

	public GameObject BuyObject;

	public GameObject NoMoneyWindow;

	public TextMesh CoinNumber;

	public GameObject BankWindow;

	public GameObject FreeCoinWindow;

	public GameObject BackBTN;

	public GameObject ForwardBTN;

	public Renderer UnderPowerNumber;

	public TextMesh PowerNumber;

	public TextMesh OutOffCoin;

	public Color textColor;

	/// <summary>
	/// Power item count at or above which Buy refuses and shows the out-of-coin warning.
	/// </summary>
	public System.Int32 PowerLimit;

	/// <summary>
	/// Index into PowerItems or UpdateItems, depending on State.
	/// </summary>
	private System.Int32 ItemNumber;

	/// <summary>
	/// One of "power", "update", "bank" or "freeCoin", set only by ChangeType.
	/// </summary>
	private System.String State;

	public GameDataManager GameDataManagerComponent;

	public ShopManager()
	{
		PowerLimit = 60;
		State = "power";
	}
	System.Collections.IEnumerator Start()
	{
		GameDataManagerComponent = GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager;
		// State is already "power" from the constructor, so the first power item shows its stored
		// count.
		SetItem(PowerItems[0]);
		ItemNumber = 0;
		yield return new WaitForSeconds(0.5f);
		CoinNumber.text = System.String.Empty + GameDataManagerComponent.Coins;
	}
	void Update()
	{
		// The coin text is rewritten every frame, so it follows balance changes made elsewhere,
		// such as store purchases.
		CoinNumber.text = System.String.Empty + GameDataManagerComponent.Coins;
	}
	void Changeitem(System.Int32 type)
	{
		System.Boolean shown = true;
		if (State == "power")
		{
			// type 1 steps forward and -1 steps back; with 4 items, index 3 plus 1 wraps to 0, and
			// 0 minus 1 wraps to 3. In the bank or free-coin state neither block runs.
			if (type == 1)
				ItemNumber++;
			if (type == -1)
				ItemNumber--;
			if (ItemNumber > PowerItems.Length - 1)
				ItemNumber = 0;
			if (ItemNumber < 0)
				ItemNumber = PowerItems.Length - 1;
			SetItem(PowerItems[ItemNumber]);
		}
		if (State == "update")
		{
			if (type == 1)
				ItemNumber++;
			if (type == -1)
				ItemNumber--;
			if (ItemNumber > UpdateItems.Length - 1)
				ItemNumber = 0;
			if (ItemNumber < 0)
				ItemNumber = UpdateItems.Length - 1;
			SetItem(UpdateItems[ItemNumber]);
		}
		// Cancels a pending no-money warning and puts the buy button back at once.
		if (NoMoneyWindow.GetComponent<Renderer>().enabled == shown)
		{
			StopCoroutine("NoMoney");
			NoMoneyWindow.GetComponent<Renderer>().enabled = false;
			BuyObject.SetActive(true);
		}
	}
	void ChangeType(System.Int32 type)
	{
		System.Boolean shown = true;
		// Type 3 opens the bank and type 4 the free-coin panel; both hide every item control and
		// the power counter.
		if (type == 3 || type == 4)
		{
			if (type == 3)
				State = "bank";
			else
				State = "freeCoin";
			CoinObject.enabled = false;
			Name.GetComponent<Renderer>().enabled = false;
			ItemObject.GetComponent<Renderer>().enabled = false;
			Price.GetComponent<Renderer>().enabled = false;
			Tick.enabled = false;
			BuyObject.SetActive(false);
			BackBTN.SetActive(false);
			ForwardBTN.SetActive(false);
			if (type == 3)
			{
				BankWindow.SetActive(true);
				FreeCoinWindow.SetActive(false);
			}
			else
			{
				FreeCoinWindow.SetActive(true);
				BankWindow.SetActive(false);
			}
			UnderPowerNumber.enabled = false;
			PowerNumber.GetComponent<Renderer>().enabled = false;
			if (NoMoneyWindow.GetComponent<Renderer>().enabled == shown)
			{
				StopCoroutine("NoMoney");
				NoMoneyWindow.GetComponent<Renderer>().enabled = false;
			}
		}
		else
		{
			// Any other type restores the item controls before the power or update handling below.
			CoinObject.enabled = true;
			Name.GetComponent<Renderer>().enabled = true;
			ItemObject.GetComponent<Renderer>().enabled = true;
			Price.GetComponent<Renderer>().enabled = true;
			BuyObject.SetActive(true);
			BackBTN.SetActive(true);
			ForwardBTN.SetActive(true);
			if (type == 3)
				BankWindow.SetActive(false);
			else
				FreeCoinWindow.SetActive(false);
			if (NoMoneyWindow.GetComponent<Renderer>().enabled == shown)
			{
				StopCoroutine("NoMoney");
				NoMoneyWindow.GetComponent<Renderer>().enabled = false;
				BuyObject.SetActive(true);
			}
		}
		// Power is reset to its first item only when coming from another state, so pressing the
		// power tab again keeps the current item.
		if (type == 1 && State != "power")
		{
			State = "power";
			ItemNumber = 0;
			SetItem(PowerItems[0]);
			UnderPowerNumber.enabled = true;
			PowerNumber.GetComponent<Renderer>().enabled = true;
		}
		// The power counter is hidden on every update-tab press, even when update is already
		// shown.
		if (type == 2)
		{
			if (State != "update")
			{
				State = "update";
				ItemNumber = 0;
				SetItem(UpdateItems[0]);
			}
			UnderPowerNumber.enabled = false;
			PowerNumber.GetComponent<Renderer>().enabled = false;
		}
	}
	void SetItem(shopItem SI)
	{
		ItemObject.GetComponent<Renderer>().material.mainTexture = SI.Icon;
		if (State != "bank" || State != "freeCoin")
		{
			Price.text = SI.Price.ToString();
			BankWindow.SetActive(false);
			FreeCoinWindow.SetActive(false);
			// An owned update item shows the tick and hides the buy button. An owned power item
			// only hides the tick and leaves the buy button as it was, so it can be bought again.
			if (GameDataManagerComponent.getItem(SI.ID) > 0)
				if (State != "power")
				{
					Tick.enabled = true;
					BuyObject.SetActive(false);
				}
				else
					Tick.enabled = false;
			else
				{
					Tick.enabled = false;
					BuyObject.SetActive(true);
				}
			// Name and Name2 are shown on two lines.
			Name.text = SI.Name + "\n" + SI.Name2;
			if (State == "power")
				SetPowerNumber();
		}
	}
	void SetPowerNumber()
	{
		// Shows the stored count against the limit, for example "12/60".
		PowerNumber.text = System.String.Empty + GameDataManagerComponent.getItem(PowerItems[ItemNumber].ID) + "/" + PowerLimit;
	}
	System.Collections.IEnumerator Buy()
	{
		System.Int32 TS = 0;
		System.Int32 CN = 0;
		// Power purchase: coins are checked first, then the limit.
		if (State == "power")
			if (GameDataManagerComponent.Coins >= PowerItems[ItemNumber].Price)
				if (GameDataManagerComponent.getItem(PowerItems[ItemNumber].ID) < PowerLimit)
				{
					// The limit is checked before Value is added: a count of 55 with Value 10
					// stores 65. With Price 200 and 500 coins, the balance becomes 300.
					TS = GameDataManagerComponent.getItem(PowerItems[ItemNumber].ID) + PowerItems[ItemNumber].Value;
					GameDataManagerComponent.setItem(PowerItems[ItemNumber].ID, TS);
					CN = GameDataManagerComponent.Coins - PowerItems[ItemNumber].Price;
					GameDataManagerComponent.Coins = CN;
					CoinNumber.text = System.String.Empty + CN;
					SetItem(PowerItems[ItemNumber]);
				}
				else
					{
						// At the limit, shows the out-of-coin text and turns the counter red for
						// one second, then restores textColor.
						OutOffCoin.GetComponent<Renderer>().enabled = true;
						Color powerColor = PowerNumber.color;
						powerColor.r = 1f;
						PowerNumber.color = powerColor;
						powerColor = PowerNumber.color;
						powerColor.g = 0f;
						PowerNumber.color = powerColor;
						powerColor = PowerNumber.color;
						powerColor.b = 0f;
						PowerNumber.color = powerColor;
						yield return new WaitForSeconds(1f);
						OutOffCoin.GetComponent<Renderer>().enabled = false;
						PowerNumber.color = textColor;
					}
			else
				StartCoroutine("NoMoney", 0);
		if (State == "update")
			if (GameDataManagerComponent.Coins >= UpdateItems[ItemNumber].Price)
			{
				// An update item is recorded as owned by storing 1.
				GameDataManagerComponent.setItem(UpdateItems[ItemNumber].ID, 1);
				CN = GameDataManagerComponent.Coins - UpdateItems[ItemNumber].Price;
				GameDataManagerComponent.Coins = CN;
				CoinNumber.text = System.String.Empty + CN;
				SetItem(UpdateItems[ItemNumber]);
			}
			else
				StartCoroutine("NoMoney", 0);
		yield return new WaitForSeconds(0.2f);
	}
	System.Collections.IEnumerator NoMoney()
	{
		BuyObject.SetActive(false);
		NoMoneyWindow.GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds(1.5f);
		// Skips restoring the buy button if Changeitem or ChangeType already hid the warning
		// during the wait.
		if (!NoMoneyWindow.GetComponent<Renderer>().enabled)
			yield break;
		NoMoneyWindow.GetComponent<Renderer>().enabled = false;
		BuyObject.SetActive(true);
	}
	void BuyDollar(System.Int32 type)
	{
		// Packs 1 to 4 and 5 (the no-ads item) are bought through Soomla StoreInventory; any other
		// value only refreshes the coin text.
		System.Int32 pack = type;
		if (pack == 1)
			Soomla.Store.StoreInventory.BuyItem(SoomlaStoreAssest.PACK_1.ItemId);
		else if (pack == 2)
			Soomla.Store.StoreInventory.BuyItem(SoomlaStoreAssest.PACK_2.ItemId);
		else if (pack == 3)
			Soomla.Store.StoreInventory.BuyItem(SoomlaStoreAssest.PACK_3.ItemId);
		else if (pack == 4)
			Soomla.Store.StoreInventory.BuyItem(SoomlaStoreAssest.PACK_4.ItemId);
		else if (pack == 5)
			Soomla.Store.StoreInventory.BuyItem(SoomlaStoreAssest.NO_ADS_LTVG.ItemId);
		CoinNumber.text = System.String.Empty + GameDataManagerComponent.Coins;
	}
}
