/*
 * Acts as a shop button: a click pulses its scale, then forwards RequestData to the shop object as
 * a message chosen by RequestType ("changeItem", "changeType", "buy" or "buyDollar"). Tab buttons
 * switch to OnTexture and tell the three OffBTNs to go back to their starting texture through
 * TextureOff. With NoAds set, the button hides itself and ignores clicks once the Soomla "no_ads"
 * balance is 1.
 */
using System;
using UnityEngine;

[Serializable]
public class ShopRequest : MonoBehaviour
{
	public GameObject ShopManager;

	public System.String RequestType;

	public System.Int32 RequestData;

	public Texture2D OnTexture;

	public GameObject[] OffBTNs;

	public AudioClip ChangeSND;

	public System.Boolean NoAds;

	public System.Boolean FirstShopBtn;

	private Vector3 MyScale;

	private System.Boolean RemoveAds;

	private Texture2D OffTexture;

	public ShopRequest()
	{
		RequestType = "changeItem";
	}
	void Start()
	{
		// Saves the starting texture as the off look before FirstShopBtn can replace it.
		OffTexture = (Texture2D)GetComponent<Renderer>().material.mainTexture;
		if (FirstShopBtn)
			GetComponent<Renderer>().material.mainTexture = OnTexture;
		MyScale = transform.localScale;
		if (NoAds && Soomla.Store.StoreInventory.GetItemBalance("no_ads") == 1)
			SetRemoveAds();
	}
	void Update()
	{
		// Polled every frame so the button disappears right after a no-ads purchase; RemoveAds
		// stops it from running twice.
		if (NoAds && Soomla.Store.StoreInventory.GetItemBalance("no_ads") == 1 && !RemoveAds)
			SetRemoveAds();
	}
	void SetRemoveAds()
	{
		RemoveAds = true;
		GetComponent<Renderer>().enabled = false;
	}
	System.Collections.IEnumerator OnMouseDown()
	{
		if (Time.timeScale == 0)
			yield break;
		if (RemoveAds)
			yield break;
		transform.localScale = transform.localScale * 1.1f;
		yield return new WaitForSeconds(0.1f);
		// Restores the scale saved in Start rather than dividing back, so fast repeated clicks
		// cannot make the button grow.
		transform.localScale = MyScale;
		if (RequestType == "changeItem")
		{
			GetComponent<AudioSource>().PlayOneShot(ChangeSND);
			ShopManager.SendMessage("Changeitem", RequestData);
		}
		if (RequestType == "changeType")
		{
			ShopManager.SendMessage("ChangeType", RequestData);
			GetComponent<Renderer>().material.mainTexture = OnTexture;
			// Assumes at least three other tab buttons, which revert to their off texture.
			OffBTNs[0].SendMessage("TextureOff");
			OffBTNs[1].SendMessage("TextureOff");
			OffBTNs[2].SendMessage("TextureOff");
			GameObject.Find("MenuController").SendMessage("ClickAudio");
		}
		if (RequestType == "buy")
		{
			ShopManager.SendMessage("Buy");
			GameObject.Find("MenuController").SendMessage("ClickAudio");
		}
		if (RequestType == "buyDollar")
		{
			ShopManager.SendMessage("BuyDollar", RequestData);
			GameObject.Find("MenuController").SendMessage("ClickAudio");
		}
	}
	void TextureOff()
	{
		GetComponent<Renderer>().material.mainTexture = OffTexture;
	}
}
