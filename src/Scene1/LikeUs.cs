/*
 * Opens the page at URL when the button is clicked, then grants CoinNumber coins once, after a
 * network check succeeds. The claim is stored in PlayerPrefs under ItemID, and Start, the click
 * handler and CheckConnection all read it. A nonzero value there means the reward was already
 * given, so the button is greyed and no further check runs.
 */
using System;
using UnityEngine;

[Serializable]
public class LikeUs : MonoBehaviour
{
	public System.String URL;

	public System.Int32 CoinNumber;

	public System.String ItemID;

	public GameDataManager GameDataManagerComponent;

	public LikeUs()
	{
		URL = "https://www.facebook.com/sampledevpage";
		CoinNumber = 1000;
		ItemID = System.String.Empty;
	}
	void Start()
	{
		GameDataManagerComponent = GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager;
		// Restores the greyed look on later sessions when the reward was claimed earlier.
		if (PlayerPrefs.GetInt(ItemID) != 0)
			OffBTN();
	}
	System.Collections.IEnumerator OnMouseDown()
	{
		if (Time.timeScale == 0)
			yield break;
		// Short press animation: grow by 0.15 on x and y, then shrink back after 0.2 seconds.
		transform.localScale = transform.localScale + new Vector3(0.15f, 0.15f, 0f);
		yield return new WaitForSeconds(0.2f);
		transform.localScale = transform.localScale - new Vector3(0.15f, 0.15f, 0f);
		Application.OpenURL(URL);
		if (PlayerPrefs.GetInt(ItemID) != 0)
			yield break;
		StartCoroutine_Auto(CheckConnection());
	}
	System.Collections.IEnumerator CheckConnection()
	{
		if (PlayerPrefs.GetInt(ItemID) != 0)
			yield break;
		// Any request that completes without an error counts as being online.
		WWW www = new WWW("http://google.com");
		yield return www;
		if (www.error != null)
			MonoBehaviour.print("No Connection");
		else if (PlayerPrefs.GetInt(ItemID) == 0)
			{
				MonoBehaviour.print("Connected");
				// With CoinNumber 1000 and a balance of 250, the balance becomes 1250.
				GameDataManagerComponent.Coins = GameDataManagerComponent.Coins + CoinNumber;
				PlayerPrefs.SetInt(ItemID, 1);
				OffBTN();
			}
	}
	void OffBTN()
	{
		GetComponent<Renderer>().material.color = new Vector4(0.5f, 0.5f, 0.5f, 1f);
	}
}
