/*
 * Immediate-mode buy dialog for the shop. ShopItem clicks reach Shop through SendMessage, which
 * picks BuyMenu mode 1 (confirm, with the item details stored) or mode 2 (not enough coins). OnGUI
 * draws the chosen dialog in a 1438×900 design space scaled to the screen. Buying adds 10 to the
 * item's count, takes the price from GameDataManager.Coins, refreshes CoinNumber and calls
 * UpdateTick on every entry in Items.
 */
using System;
using UnityEngine;

[Serializable]
public class ShopWindow : MonoBehaviour
{
	public GUISkin style;

	public Texture2D CoinTexture;

	public GameObject[] Items;

	private GameObject CoinNumber;

	private Matrix4x4 oldMatrix;

	private Matrix4x4 tMatrix;

	private int width;

	private int height;

	private int ItemPrice;

	private string ItemName;

	private string ItemScript;

	/// <summary>
	/// 0 means no dialog, 1 means confirm purchase, 2 means not enough coins.
	/// </summary>
	private int BuyMenu;

	public GameDataManager GameDataManagerComponent;

	public ShopWindow()
	{
		width = 1438;
		height = 900;
		ItemName = string.Empty;
		ItemScript = string.Empty;
	}

	public void Start()
	{
		CoinNumber = GameObject.Find("CoinNumber");
		GameDataManagerComponent = GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager;
		oldMatrix = GUI.matrix;
		tMatrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1f * (float)Screen.width / (float)width, 1f * (float)Screen.height / (float)height, 1f));
	}

	public void Shop(shopItem data)
	{
		// A price equal to the balance still allows buying.
		if (GameDataManagerComponent.Coins >= data.Price)
		{
			BuyMenu = 1;
			ItemName = data.Name;
			ItemPrice = data.Price;
			ItemScript = data.Script;
		}
		else
		{
			BuyMenu = 2;
		}
	}

	public void OnGUI()
	{
		oldMatrix = GUI.matrix;
		// Rebuilt on every call so screen resizes apply. For example, a 719×450 screen scales the
		// 1438×900 layout by 0.5 on both axes.
		tMatrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1f * (float)Screen.width / (float)width, 1f * (float)Screen.height / (float)height, 1f));
		GUI.matrix = tMatrix;
		GUI.skin = style;
		// Click-outside area covering y 220 to 650. It is taller than the 400-high box so that the
		// buttons, which reach down to 650, count as inside.
		Rect rect = new Rect(420f, 220f, 600f, 430f);
		if (BuyMenu == 1)
		{
			GUI.Box(new Rect(420f, 220f, 600f, 400f), string.Empty);
			GUI.Label(new Rect(450f, 240f, 200f, 200f), CoinTexture);
			GUI.Label(new Rect(600f, 280f, 200f, 100f), ItemPrice.ToString());
			GUI.Label(new Rect(500f, 400f, 350f, 300f), ItemScript);
			if (GUI.Button(new Rect(420f, 520f, 260f, 130f), "Buy"))
			{
				GameDataManagerComponent.setItem(ItemName, GameDataManagerComponent.getItem(ItemName) + 10);
				GameDataManagerComponent.Coins -= ItemPrice;
				CoinNumber.GetComponent<TextMesh>().text = GameDataManagerComponent.Coins.ToString();
				for (int i = 0; i < Items.Length; i++)
				{
					Items[i].SendMessage("UpdateTick");
				}
				BuyMenu = 0;
			}
			if (GUI.Button(new Rect(750f, 520f, 260f, 130f), "Close"))
			{
				BuyMenu = 0;
			}
			if ((Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2)) && !rect.Contains(Event.current.mousePosition))
			{
				BuyMenu = 0;
			}
		}
		if (BuyMenu == 2)
		{
			GUI.Box(new Rect(420f, 220f, 600f, 400f), string.Empty);
			GUI.Label(new Rect(450f, 240f, 400f, 200f), "you don't have enough coins");
			if (GUI.Button(new Rect(750f, 520f, 260f, 130f), "Close"))
			{
				BuyMenu = 0;
			}
			if ((Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2)) && !rect.Contains(Event.current.mousePosition))
			{
				BuyMenu = 0;
			}
		}
	}
}
