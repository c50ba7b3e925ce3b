using System;
using UnityEngine;
using Boo.Lang.Runtime;
using System.Collections;

[Serializable]
public class ItemHelpSp : MonoBehaviour
{
	private bool Signal;

	private bool Done;

	public Renderer Felesh;

	public virtual void Start()
	{
		int a = 0;
		Color b = GetComponent<Renderer>().material.color;
		float num;
		b.a = num = a;
		Color color;
		GetComponent<Renderer>().material.color = color = b;
		int a2 = 0;
		Color b2 = Felesh.material.color;
		float num2;
		b2.a = num2 = a2;
		Color color2;
		Felesh.material.color = color2 = b2;
	}

	public virtual void Update()
	{
		if (GameControler.BonusTornado > 0 && !Signal)
		{
			StartCoroutine_Auto(FadeIn());
		}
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
		while (!(GetComponent<Renderer>().material.color.a >= 1f) && !Done)
		{
			float a = GetComponent<Renderer>().material.color.a + 0.02f;
			Color b = GetComponent<Renderer>().material.color;
			float num;
			b.a = num = a;
			Color color;
			GetComponent<Renderer>().material.color = color = b;
			float a2 = Felesh.material.color.a + 0.02f;
			Color b2 = Felesh.material.color;
			float num2;
			b2.a = num2 = a2;
			Color color2;
			Felesh.material.color = color2 = b2;
			yield return null;
		}
		float a3 = 1f;
		Color b3 = GetComponent<Renderer>().material.color;
		float num3;
		b3.a = num3 = a3;
		Color color3;
		GetComponent<Renderer>().material.color = color3 = b3;
		float a4 = 1f;
		Color b4 = Felesh.material.color;
		float num4;
		b4.a = num4 = a4;
		Color color4;
		Felesh.material.color = color4 = b4;
		yield return new WaitForSeconds(12);
		StartCoroutine_Auto(FadeOut());
	}

	public virtual IEnumerator FadeOut()
	{
		Done = true;
		while (GetComponent<Renderer>().material.color.a > 0f)
		{
			float a = GetComponent<Renderer>().material.color.a - 0.02f;
			Color b = GetComponent<Renderer>().material.color;
			float num;
			b.a = num = a;
			Color color;
			GetComponent<Renderer>().material.color = color = b;
			float a2 = Felesh.material.color.a - 0.03f;
			Color b2 = Felesh.material.color;
			float num2;
			b2.a = num2 = a2;
			Color color2;
			Felesh.material.color = color2 = b2;
			yield return null;
		}
		float a3 = 0f;
		Color b3 = GetComponent<Renderer>().material.color;
		float num3;
		b3.a = num3 = a3;
		Color color3;
		GetComponent<Renderer>().material.color = color3 = b3;
		float a4 = 0f;
		Color b4 = Felesh.material.color;
		float num4;
		b4.a = num4 = a4;
		Color color4;
		Felesh.material.color = color4 = b4;
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
