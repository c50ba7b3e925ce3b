/*
 * Once the object drops below y = 0, it turns to 90 degrees about x. After a 0.3 s pause, this
 * renderer and the Felesh renderer fade from invisible to fully opaque, and the object stays
 * visible.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class ItemHelpSp2 : MonoBehaviour
{
	private bool Signal;

	public Renderer Felesh;

	public virtual void Start()
	{
		Color color = GetComponent<Renderer>().material.color;
		color.a = 0f;
		GetComponent<Renderer>().material.color = color;
		Color feleshColor = Felesh.material.color;
		feleshColor.a = 0f;
		Felesh.material.color = feleshColor;
	}

	public virtual void Update()
	{
		if (!(transform.position.y >= 0) && !Signal)
		{
			StartCoroutine_Auto(FadeIn());
			Vector3 angles = transform.localEulerAngles;
			angles.x = 90f;
			transform.localEulerAngles = angles;
		}
	}

	public virtual IEnumerator FadeIn()
	{
		// StartCoroutine runs up to the first yield at once, so Update sees Signal on the next
		// frame and does not start a second fade.
		Signal = true;
		yield return new WaitForSeconds(0.3f);
		while (GetComponent<Renderer>().material.color.a < 1f)
		{
			Color color = GetComponent<Renderer>().material.color;
			color.a += 0.02f;
			GetComponent<Renderer>().material.color = color;
			Color feleshColor = Felesh.material.color;
			feleshColor.a += 0.02f;
			Felesh.material.color = feleshColor;
			yield return null;
		}
		Color finalColor = GetComponent<Renderer>().material.color;
		finalColor.a = 1f;
		GetComponent<Renderer>().material.color = finalColor;
		Color finalFeleshColor = Felesh.material.color;
		finalFeleshColor.a = 1f;
		Felesh.material.color = finalFeleshColor;
	}
}
