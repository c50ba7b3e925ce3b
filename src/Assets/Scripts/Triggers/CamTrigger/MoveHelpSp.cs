/*
 * Shows a brief movement hint with a hand. Both renderers start transparent and fade in after 0.3
 * seconds. FadeOutTime seconds after the fade-in starts, they fade out, and then this object and
 * Hand are destroyed. Start times both fades, so the fade-out timer runs regardless of FadeIn's
 * progress, and Signal tells a still-running FadeIn to stop.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MoveHelpSp : MonoBehaviour
{
	public float FadeOutTime;

	public GameObject Hand;

	private bool Signal;

	public MoveHelpSp()
	{
		FadeOutTime = 2f;
	}

	public virtual IEnumerator Start()
	{
		GetComponent<Renderer>().material.color = new Color(GetComponent<Renderer>().material.color.r, GetComponent<Renderer>().material.color.g, GetComponent<Renderer>().material.color.b, 0);
		Hand.GetComponent<Renderer>().material.color = new Color(Hand.GetComponent<Renderer>().material.color.r, Hand.GetComponent<Renderer>().material.color.g, Hand.GetComponent<Renderer>().material.color.b, 0);
		yield return new WaitForSeconds(0.3f);
		StartCoroutine_Auto(FadeIn());
		// This timer counts from when FadeIn started, not from when it finished. With 2 seconds
		// and 50 frames of fade-in, FadeIn is normally complete unless the frame rate is below
		// about 25 fps.
		yield return new WaitForSeconds(FadeOutTime);
		StartCoroutine_Auto(FadeOut());
	}

	public virtual IEnumerator FadeIn()
	{
		while (!(GetComponent<Renderer>().material.color.a >= 1f) && !Signal)
		{
			Color color = GetComponent<Renderer>().material.color;
			color.a += 0.02f;
			GetComponent<Renderer>().material.color = color;
			Color handColor = Hand.GetComponent<Renderer>().material.color;
			handColor.a += 0.02f;
			Hand.GetComponent<Renderer>().material.color = handColor;
			yield return null;
		}
		// If Signal cut the loop short, only this object's alpha snaps to 1. FadeOut then fades
		// down from 1 after its pause, while Hand continues from wherever it stopped.
		Color finalColor = GetComponent<Renderer>().material.color;
		finalColor.a = 1f;
		GetComponent<Renderer>().material.color = finalColor;
	}

	public virtual IEnumerator FadeOut()
	{
		Signal = true;
		yield return new WaitForSeconds(0.5f);
		// From full opacity this takes about 50 frames at 0.02 per frame.
		while (GetComponent<Renderer>().material.color.a > 0)
		{
			Color color = GetComponent<Renderer>().material.color;
			color.a -= 0.02f;
			GetComponent<Renderer>().material.color = color;
			Color handColor = Hand.GetComponent<Renderer>().material.color;
			handColor.a -= 0.02f;
			Hand.GetComponent<Renderer>().material.color = handColor;
			yield return null;
		}
		Color finalColor = GetComponent<Renderer>().material.color;
		finalColor.a = 0f;
		GetComponent<Renderer>().material.color = finalColor;
		UnityEngine.Object.Destroy(gameObject);
		UnityEngine.Object.Destroy(Hand);
	}
}
