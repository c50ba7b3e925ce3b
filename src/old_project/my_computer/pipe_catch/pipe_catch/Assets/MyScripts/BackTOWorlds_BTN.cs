/*
 * Back button: a click squeezes the x scale to 0.05 and sets Menu_Controler.State to "Worlds",
 * which the controller turns into a page switch, then restores the saved x scale after 0.25 s.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BackTOWorlds_BTN : MonoBehaviour
{
	private float button_scale_X;

	private float button_scale_Y;

	public void Start()
	{
		button_scale_X = transform.localScale.x;
		button_scale_Y = transform.localScale.y;
	}

	public IEnumerator OnMouseUp()
	{
		transform.localScale = new Vector3(0.05f, transform.localScale.y, transform.localScale.z);
		Menu_Controler.State = "Worlds";
		yield return new WaitForSeconds(0.25f);
		transform.localScale = new Vector3(button_scale_X, transform.localScale.y, transform.localScale.z);
	}
}
