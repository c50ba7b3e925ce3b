/*
 * Shows this object's renderer and the Felesh renderer as a timed hint. Both start invisible, fade
 * in after a delay, then fade out, and the object destroys itself. Start runs the schedule and
 * launches FadeIn and FadeOut as separate coroutines, and the shared Signal flag lets FadeOut cut
 * a running FadeIn short.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class EnemyHelpSp : MonoBehaviour
{
	public float FirstWait = 4f;

	/// <summary>
	/// Seconds counted from the start of FadeIn, not the length of the fade-out; with 2, fading out
	/// begins 2 s after fading in starts.
	/// </summary>
	public float FadeOutTime = 2f;

	private bool Signal;

	public Renderer Felesh;

	public virtual IEnumerator Start()
	{
		Color color = GetComponent<Renderer>().material.color;
		color.a = 0f;
		GetComponent<Renderer>().material.color = color;
		Color feleshColor = Felesh.material.color;
		feleshColor.a = 0f;
		Felesh.material.color = feleshColor;
		yield return new WaitForSeconds(FirstWait);
		StartCoroutine_Auto(FadeIn());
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

	public virtual IEnumerator FadeOut()
	{
		// StartCoroutine runs up to the first yield at once, so FadeIn sees Signal on its next
		// check and stops.
		Signal = true;
		yield return new WaitForSeconds(0.5f);
		// Only this renderer's alpha ends the loop. Felesh drops 0.03 per frame and reaches 0 in
		// about 34 frames, sooner than this one at about 50, and both are then set to exactly 0.
		while (GetComponent<Renderer>().material.color.a > 0f)
		{
			Color color = GetComponent<Renderer>().material.color;
			color.a -= 0.02f;
			GetComponent<Renderer>().material.color = color;
			Color feleshColor = Felesh.material.color;
			feleshColor.a -= 0.03f;
			Felesh.material.color = feleshColor;
			yield return null;
		}
		Color finalColor = GetComponent<Renderer>().material.color;
		finalColor.a = 0f;
		GetComponent<Renderer>().material.color = finalColor;
		Color finalFeleshColor = Felesh.material.color;
		finalFeleshColor.a = 0f;
		Felesh.material.color = finalFeleshColor;
		UnityEngine.Object.Destroy(gameObject);
	}
}
