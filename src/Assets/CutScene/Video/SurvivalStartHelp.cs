/*
 * Fades this renderer's material from transparent to opaque one second after Start. FadeOutTime
 * seconds after the fade-in begins, it fades the material back out and destroys the object. The
 * shared Signal flag lets FadeOut cut a fade-in that is still running.
 */
using UnityEngine;
using System.Collections;
	


[System.Serializable]
public class SurvivalStartHelp : MonoBehaviour 
{
	public float FadeOutTime=2.0f;
	private bool Signal;
	public virtual IEnumerator Start()
	{
		Color hiddenColor = GetComponent<Renderer>().material.color;
		hiddenColor.a = 0f;
		GetComponent<Renderer>().material.color=hiddenColor;
		yield return new WaitForSeconds (1);
		StartCoroutine_Auto( FadeIn() );
		yield return new WaitForSeconds (FadeOutTime);
		StartCoroutine_Auto( FadeOut() );

	}
	public virtual IEnumerator FadeIn()
	{
		// Alpha rises 0.02 per frame, so a full fade takes about 50 frames. The loop stops early
		// once FadeOut sets Signal.
		while ((GetComponent<Renderer>().material.color.a < 1) && !Signal)
		{
			Color stepColor = GetComponent<Renderer>().material.color;
			stepColor.a += 0.02f;
			GetComponent<Renderer>().material.color=stepColor;
			yield return null;
		}
		// Float steps may stop just short of 1 or just past it, so alpha is pinned to exactly 1.
		// After an early stop this also jumps straight to opaque.
		Color finalColor = GetComponent<Renderer>().material.color;
		finalColor.a = 1f;
		GetComponent<Renderer>().material.color=finalColor;

	}
	public virtual IEnumerator FadeOut()
	{
		Signal=true;
		// This half-second pause lets FadeIn finish its pin to 1 before the fade-out reads alpha.
		yield return new WaitForSeconds (0.5f);
		while (GetComponent<Renderer>().material.color.a >0)
		{
			Color stepColor = GetComponent<Renderer>().material.color;
			stepColor.a -= 0.02f;
			GetComponent<Renderer>().material.color=stepColor;
			yield return null;
		}
		Color finalColor = GetComponent<Renderer>().material.color;
		finalColor.a = 0f;
		GetComponent<Renderer>().material.color=finalColor;
		Destroy(gameObject);
	}
}
