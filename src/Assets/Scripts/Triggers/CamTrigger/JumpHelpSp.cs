/*
 * Shows a timed jump hint. It hides its own renderer, Felesh, JumpLine and BlackPage, then waits
 * and fades them in. After a hold it fades them out and destroys itself and JumpLine. Start,
 * FadeIn and FadeOut form a chain of coroutines, each starting the next, while Update keeps the
 * hint following the player's height every frame. Signal is the state the two fades share.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class JumpHelpSp : MonoBehaviour
{
	public GameObject JumpLine;

	public GameObject BlackPage;

	/// <summary>
	/// Set by FadeOut; FadeIn checks it so that its loop stops once fading out has begun.
	/// </summary>
	private bool Signal;

	public Renderer Felesh;

	public float FirstWait;

	public float Wait;

	public GameObject _Player;

	/// <summary>
	/// Defaults: 5 seconds before the hint appears, and 5 seconds of holding at full opacity.
	/// </summary>
	public JumpHelpSp()
	{
		FirstWait = 5f;
		Wait = 5f;
	}

	public virtual IEnumerator Start()
	{
		// Zeroes alpha on all four renderers while keeping their RGB, so nothing shows during
		// FirstWait.
		GetComponent<Renderer>().material.color = new Color(GetComponent<Renderer>().material.color.r, GetComponent<Renderer>().material.color.g, GetComponent<Renderer>().material.color.b, 0);
		Felesh.material.color = new Color(Felesh.material.color.r, Felesh.material.color.g, Felesh.material.color.b, 0);
		JumpLine.GetComponent<Renderer>().material.color = new Color(JumpLine.GetComponent<Renderer>().material.color.r, JumpLine.GetComponent<Renderer>().material.color.g, JumpLine.GetComponent<Renderer>().material.color.b, 0);
		BlackPage.GetComponent<Renderer>().material.color = new Color(BlackPage.GetComponent<Renderer>().material.color.r, BlackPage.GetComponent<Renderer>().material.color.g, BlackPage.GetComponent<Renderer>().material.color.b, 0);
		yield return new WaitForSeconds(FirstWait);
		StartCoroutine_Auto(FadeIn());
	}

	public virtual void Update()
	{
		// Only Y is rewritten, so X and Z keep their scene placement. Example: a player at y 2
		// puts JumpLine at 3.5 and this object at 5.12.
		Vector3 jumpLinePosition = JumpLine.transform.position;
		jumpLinePosition.y = _Player.transform.position.y + 1.5f;
		JumpLine.transform.position = jumpLinePosition;
		Vector3 position = transform.position;
		position.y = JumpLine.transform.position.y + 1.62f;
		transform.position = position;
	}

	public virtual IEnumerator FadeIn()
	{
		// Each frame adds 0.02 alpha, so going from 0 to full opacity takes about 50 frames.
		while (!(GetComponent<Renderer>().material.color.a >= 1f) && !Signal)
		{
			Color color = GetComponent<Renderer>().material.color;
			color.a += 0.02f;
			GetComponent<Renderer>().material.color = color;
			Color feleshColor = Felesh.material.color;
			feleshColor.a += 0.02f;
			Felesh.material.color = feleshColor;
			Color jumpLineColor = JumpLine.GetComponent<Renderer>().material.color;
			jumpLineColor.a += 0.02f;
			JumpLine.GetComponent<Renderer>().material.color = jumpLineColor;
			// BlackPage rises at half speed and stops once it reaches 0.3, giving a partial dim
			// after about 30 frames.
			if (!(BlackPage.GetComponent<Renderer>().material.color.a >= 0.3f))
			{
				Color blackPageColor = BlackPage.GetComponent<Renderer>().material.color;
				blackPageColor.a += 0.01f;
				BlackPage.GetComponent<Renderer>().material.color = blackPageColor;
			}
			yield return null;
		}
		// Snaps own and Felesh alpha to exactly 1, because float steps of 0.02 may not land on 1.
		// JumpLine keeps its stepped value.
		Color finalColor = GetComponent<Renderer>().material.color;
		finalColor.a = 1f;
		GetComponent<Renderer>().material.color = finalColor;
		Color finalFeleshColor = Felesh.material.color;
		finalFeleshColor.a = 1f;
		Felesh.material.color = finalFeleshColor;
		yield return new WaitForSeconds(Wait);
		StartCoroutine_Auto(FadeOut());
	}

	public virtual IEnumerator FadeOut()
	{
		Signal = true;
		// The pause after raising Signal gives a FadeIn that is still running a frame to see the
		// flag and exit.
		yield return new WaitForSeconds(0.5f);
		// The loop ends on this object's alpha only. Felesh falls faster, at 0.03 per frame, and
		// reaches zero in about 34 frames versus 50.
		while (GetComponent<Renderer>().material.color.a > 0)
		{
			Color color = GetComponent<Renderer>().material.color;
			color.a -= 0.02f;
			GetComponent<Renderer>().material.color = color;
			Color feleshColor = Felesh.material.color;
			feleshColor.a -= 0.03f;
			Felesh.material.color = feleshColor;
			Color jumpLineColor = JumpLine.GetComponent<Renderer>().material.color;
			jumpLineColor.a -= 0.02f;
			JumpLine.GetComponent<Renderer>().material.color = jumpLineColor;
			Color blackPageColor = BlackPage.GetComponent<Renderer>().material.color;
			blackPageColor.a -= 0.01f;
			BlackPage.GetComponent<Renderer>().material.color = blackPageColor;
			yield return null;
		}
		Color finalColor = GetComponent<Renderer>().material.color;
		finalColor.a = 0f;
		GetComponent<Renderer>().material.color = finalColor;
		Color finalFeleshColor = Felesh.material.color;
		finalFeleshColor.a = 0f;
		Felesh.material.color = finalFeleshColor;
		UnityEngine.Object.Destroy(gameObject);
		UnityEngine.Object.Destroy(JumpLine);
	}
}
