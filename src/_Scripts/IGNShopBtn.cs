/*
 * On release, squashes the button for ten frames and restores its size. It then hides both
 * lose-screen backgrounds, activates every child of the shop object and hides the no-coin object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class IGNShopBtn	: MonoBehaviour
{
	float button_scale_X;
	float button_scale_Y;
	
	public GameObject ShopObject;
	
	public GameObject LoseBack1;
	public GameObject LoseBack2;
	
	public GameObject NoCoin;
	
	
	int width = 1438;

	float x;
	
	float Xpos;
	
public  virtual  void  Start()
 {
	 // Scale is captured once so OnMouseUp can restore x and y after the squash, and z is never
	 // changed.
	 button_scale_X = transform.localScale.x;
	 button_scale_Y = transform.localScale.y;
 }

public  virtual IEnumerator  OnMouseUp()
 	{
		transform.localScale = new Vector3(0.01f,0.02f,transform.localScale.z);
		int i = 0;
		while (i < 10) {
			i++;
			yield return null;
		}
		transform.localScale = new Vector3(button_scale_X,button_scale_Y,transform.localScale.z);
		
		LoseBack1.SetActive(false);
		LoseBack2.SetActive(false);
		
		for(int u = 0 ; u < ShopObject.transform.childCount ; u++)
			ShopObject.transform.GetChild(u).gameObject.SetActive(true);
		NoCoin.SetActive(false);
 	}
}
