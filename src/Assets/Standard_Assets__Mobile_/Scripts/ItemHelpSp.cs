/*
 * Fades this object's renderer and the Felesh renderer in while the game's tornado bonus is
 * active, then fades them out and destroys the object. The fade-out starts when the bonus ends,
 * after 12 s at full alpha, or when coin help is shown. Update polls static game state each frame
 * to start the coroutines. Signal marks that fading in has begun and Done that fading out has.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class ItemHelpSp : MonoBehaviour
{
	private bool Signal;

	private bool Done;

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
		if (GameControler.BonusTornado > 0 && !Signal)
		{
			StartCoroutine_Auto(FadeIn());
		}
		// This runs only after a fade-in has started. Done keeps this branch from starting FadeOut
		// again on later frames.
		if (Signal && GameControler.BonusTornado == 0 && !Done)
		{
			StartCoroutine_Auto(FadeOut());
		}
		if (CoinHelp.ShowCoinHelp)
		{
			StartCoroutine_Auto(FadeOut());
		}
	}

	public virtual IEnumerator FadeIn()
	{
		Signal = true;
		// Starting from 0 at 0.02 per frame, this takes about 50 frames to reach 1.
		while (!(GetComponent<Renderer>().material.color.a >= 1f) && !Done)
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
		// Holds full alpha for 12 s and then fades out on its own, even while the bonus is still
		// active.
		yield return new WaitForSeconds(12);
		StartCoroutine_Auto(FadeOut());
	}

	public virtual IEnumerator FadeOut()
	{
		Done = true;
		// Only this renderer's alpha ends the loop. Felesh falls faster, at 0.03 per frame, and
		// both are set to exactly 0 afterwards.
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
