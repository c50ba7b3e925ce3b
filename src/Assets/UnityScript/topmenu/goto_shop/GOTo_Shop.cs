/*
 * Shop purchase button: a press sends BuyDollar with ShopType to ShopManager, then shrinks the
 * button for ten frames.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;

[System.Serializable]
public class GOTo_Shop : MonoBehaviour
{
	public int ShopType=  1;
	
	public GameObject ShopManager;
	
	private float button_scale_X;
	
	private float button_scale_Y;
	
	public virtual void  Start()
	{
		button_scale_X = this.transform.localScale.x;
		button_scale_Y = this.transform.localScale.y;
	}
	public virtual IEnumerator OnMouseUp()
	{
		this.transform.localScale = new Vector3(0.02f, 0.04f, this.transform.localScale.z);
		int i = 0;
		
		// The message goes out at once, before the press animation ends.
		this.ShopManager.SendMessage("BuyDollar", ShopType);
		
		while (i < 10)
		{
			i++;
			yield return null;
		}
		this.transform.localScale = new Vector3(button_scale_X, button_scale_Y, this.transform.localScale.z);
		
	}
}
