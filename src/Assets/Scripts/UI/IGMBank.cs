/*
 * Toggles the in-game menu between the Items panel and the Bank panel. It also swaps its own
 * texture between the one it started with and BtnBackTexture. InBank starts false, so the first
 * release opens the bank.
 */
using System.Collections;
using UnityEngine;

public class IGMBank : MonoBehaviour
{
	public GameObject Items;
	public GameObject Bank;
	public Texture2D BtnBackTexture;
	private Texture2D BtnTexture;
	private bool InBank;
	private float button_scale_X;
	private float button_scale_Y;
	
	public virtual void Start()
	{
		button_scale_X = transform.localScale.x;
		button_scale_Y = transform.localScale.y;
		BtnTexture = (GetComponent<GUITexture>().texture as Texture2D);
	}
	
	public virtual IEnumerator OnMouseUp()
	{
		// The pressed scale is held for ten frames, and the toggle happens only after that.
		transform.localScale = new Vector3(0.01f, 0.02f, transform.localScale.z);
		int i = 0;
		while (i < 10)
		{
			i++;
			yield return null;
		}
		transform.localScale = new Vector3(button_scale_X, button_scale_Y, transform.localScale.z);
		if (!InBank)
		{
			Items.SetActive(false);
			Bank.SetActive(true);
			InBank = true;
			GetComponent<GUITexture>().texture = BtnBackTexture;
			// The children are reactivated each time the bank opens, because activating the parent
			// alone leaves inactive children hidden.
			for (int j = 0; j < Bank.transform.childCount; j++)
			{
				Bank.transform.GetChild(j).gameObject.SetActive(true);
			}
		}
		else
		{
			Bank.SetActive(false);
			Items.SetActive(true);
			InBank = false;
			GetComponent<GUITexture>().texture = BtnTexture;
		}
	}
	
	public IGMBank()
	{
	}
}
