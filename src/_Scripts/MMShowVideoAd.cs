/*
 * On click, enlarges the button by 0.15 on x and y for 0.1 seconds. It then sends ShowVideoAD to
 * the AdManager object, which Start looks up once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class MMShowVideoAd	: MonoBehaviour
{

GameObject AdManager;
	public MMShowVideoAd()
	{
	}
public  virtual  void  Start()
	{
		AdManager = GameObject.Find("AdManager");
	}

public virtual IEnumerator  OnMouseDown()
 	{
		transform.localScale = transform.localScale + new Vector3(0.15f,0.15f,0);
		yield return new WaitForSeconds(0.1f);
		transform.localScale = transform.localScale - new Vector3(0.15f,0.15f,0);
		
		AdManager.SendMessage("ShowVideoAD");
	}
}
