/*
 * On click, squashes the button for ten frames, restores the scale saved in Start, then asks the
 * AdManager object to show a video ad.
 */
using System;
using UnityEngine;

[Serializable]
public class WatchVideo : MonoBehaviour
{
	private GameObject AdManager;

	private Single button_scale_X;

	private Single button_scale_Y;

	public WatchVideo()
	{
	}
	void Start()
	{
		AdManager = GameObject.Find("AdManager");
		button_scale_X = transform.localScale.x;
		button_scale_Y = transform.localScale.y;
	}
	System.Collections.IEnumerator OnMouseDown()
	{
		transform.localScale = new Vector3(0.01f, 0.02f, transform.localScale.z);
		int i = 0;
		// Waits ten rendered frames rather than a fixed time.
		while (i < 10)
		{
			i++;
			yield return null;
		}
		transform.localScale = new Vector3(button_scale_X, button_scale_Y, transform.localScale.z);
		AdManager.SendMessage("ShowVideoAD");
	}
}
