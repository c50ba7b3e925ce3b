/*
 * Shows a shield hint once the shared GameControler.BonusShield count becomes positive. This
 * renderer and Felesh start invisible, fade in, hold for FadeOutTime seconds, then fade out, and
 * the object is destroyed. Update polls the count every frame and uses Signal so the fade-in is
 * started only once.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ShieldHelp : MonoBehaviour
{
	public float FadeOutTime;

	public Renderer Felesh;

	private bool Signal;

	public ShieldHelp()
	{
		FadeOutTime = 2f;
	}

	public virtual void Start()
	{
		Color color = GetComponent<Renderer>().material.color;
		color.a = 0f;
		GetComponent<Renderer>().material.color = color;
		Color feleshColor = Felesh.material.color;
		feleshColor.a = 0f;
		Felesh.material.color = feleshColor;
		// False means the hint is still waiting. Nothing here sets it back, so the fade sequence
		// runs at most once per instance.
		Signal = false;
	}

	public virtual void Update()
	{
		// Any count above zero triggers the hint; zero or negative keeps it hidden.
		if (GameControler.BonusShield > 0 && !Signal)
		{
			Signal = true;
			StartCoroutine_Auto(FadeIn());
		}
	}

	public virtual IEnumerator FadeIn()
	{
		// This fade-in does not check Signal, because Signal is already true by the time Update
		// starts it.
		while (!(GetComponent<Renderer>().material.color.a >= 1f))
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
		// The hold is counted after full opacity, so the hint is visible for about 50 frames plus
		// FadeOutTime plus the fade-out.
		yield return new WaitForSeconds(FadeOutTime);
		StartCoroutine_Auto(FadeOut());
	}

	public virtual IEnumerator FadeOut()
	{
		Signal = true;
		yield return new WaitForSeconds(0.5f);
		while (GetComponent<Renderer>().material.color.a > 0)
		{
			Color color = GetComponent<Renderer>().material.color;
			color.a -= 0.02f;
			GetComponent<Renderer>().material.color = color;
			Color feleshColor = Felesh.material.color;
			// Felesh drops 0.03 per frame against 0.02 for this renderer, reaching zero in about
			// 34 frames. The snap below then sets both alphas to exactly 0.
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
