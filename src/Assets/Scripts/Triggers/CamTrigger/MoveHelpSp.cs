using System;
using System.Collections;
using Boo.Lang;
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
		yield return new WaitForSeconds(FadeOutTime);
		StartCoroutine_Auto(FadeOut());
	}

	public virtual IEnumerator FadeIn()
	{
		while (!(GetComponent<Renderer>().material.color.a >= 1f) && !Signal)
		{
			float num = GetComponent<Renderer>().material.color.a + 0.02f;
			Color color = GetComponent<Renderer>().material.color;
			float num2 = num;
			color.a = num2;
			GetComponent<Renderer>().material.color = color;
			float num3 = Hand.GetComponent<Renderer>().material.color.a + 0.02f;
			Color color4 = Hand.GetComponent<Renderer>().material.color;
			float num4 = num3;
			color4.a = num4;
			Hand.GetComponent<Renderer>().material.color = color4;
			yield return null;
		}
		float num5 = 1f;
		Color color7 = GetComponent<Renderer>().material.color;
		float num6 = num5;
		color7.a = num6;
		GetComponent<Renderer>().material.color = color7;
	}

	public virtual IEnumerator FadeOut()
	{
		Signal = true;
		yield return new WaitForSeconds(0.5f);
		while (GetComponent<Renderer>().material.color.a > 0)
		{
			float num = GetComponent<Renderer>().material.color.a - 0.02f;
			Color color = GetComponent<Renderer>().material.color;
			float num2 = num;
			color.a = num2;
			GetComponent<Renderer>().material.color = color;
			float num3 = Hand.GetComponent<Renderer>().material.color.a - 0.02f;
			Color color4 = Hand.GetComponent<Renderer>().material.color;
			float num4 = num3;
			color4.a = num4;
			Hand.GetComponent<Renderer>().material.color = color4;
			yield return null;
		}
		float num5 = 0f;
		Color color7 = GetComponent<Renderer>().material.color;
		float num6 = num5;
		color7.a = num6;
		GetComponent<Renderer>().material.color = color7;
		UnityEngine.Object.Destroy(gameObject);
		UnityEngine.Object.Destroy(Hand);
	}

	public virtual void Main()
	{
	}
}
