/*
 * A click squeezes the button's x scale to 0.05, waits 0.5 s, then quits the application.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Exit_BTN : MonoBehaviour
{
	public IEnumerator OnMouseUp()
	{
		transform.localScale = new Vector3(0.05f, transform.localScale.y, transform.localScale.z);
		yield return new WaitForSeconds(0.5f);
		Application.Quit();
	}
}
