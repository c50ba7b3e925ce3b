using System;
using System.Collections;
using Boo.Lang;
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
		int num = 0;
		Color color = GetComponent<Renderer>().material.color;
		int num2 = num;
		color.a = num2;
		GetComponent<Renderer>().material.color = color;
		num = 0;
		Color color4 = Felesh.material.color;
		int num3 = num;
		color4.a = num3;
		Felesh.material.color = color4;
		Signal = false;
	}

	public virtual void Update()
	{
		if (GameControler.BonusShield > 0 && !Signal)
		{
			Signal = true;
			StartCoroutine_Auto(FadeIn());
		}
	}

	public virtual IEnumerator FadeIn()
	{
		while (!(GetComponent<Renderer>().material.color.a >= 1f))
		{
			float num = GetComponent<Renderer>().material.color.a + 0.02f;
			Color color = GetComponent<Renderer>().material.color;
			float num2 = num;
			color.a = num2;
			GetComponent<Renderer>().material.color = color;
			float num3 = Felesh.material.color.a + 0.02f;
			Color color4 = Felesh.material.color;
			float num4 = num3;
			color4.a = num4;
			Felesh.material.color = color4;
			yield return null;
		}
		float num5 = 1f;
		Color color7 = GetComponent<Renderer>().material.color;
		float num6 = num5;
		color7.a = num6;
		GetComponent<Renderer>().material.color = color7;
		float num7 = 1f;
		Color color10 = Felesh.material.color;
		float num8 = num7;
		color10.a = num8;
		Felesh.material.color = color10;
		yield return new WaitForSeconds(FadeOutTime);
		StartCoroutine_Auto(FadeOut());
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
			float num3 = Felesh.material.color.a - 0.03f;
			Color color4 = Felesh.material.color;
			float num4 = num3;
			color4.a = num4;
			Felesh.material.color = color4;
			yield return null;
		}
		float num5 = 0f;
		Color color7 = GetComponent<Renderer>().material.color;
		float num6 = num5;
		color7.a = num6;
		GetComponent<Renderer>().material.color = color7;
		float num7 = 0f;
		Color color10 = Felesh.material.color;
		float num8 = num7;
		color10.a = num8;
		Felesh.material.color = color10;
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
