using System;
using UnityEngine;
using Boo.Lang.Runtime;
using System.Collections;

[Serializable]
public class EnemyHelpSp : MonoBehaviour
{
	public float FirstWait = 4f;

	public float FadeOutTime = 2f;

	private bool Signal;

	public Renderer Felesh;

	public virtual IEnumerator Start()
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
		yield return new WaitForSeconds(FirstWait);
		StartCoroutine_Auto(FadeIn());
		yield return new WaitForSeconds(FadeOutTime);
		StartCoroutine_Auto(FadeOut());
	}

	public virtual IEnumerator FadeIn()
	{
		while (!(GetComponent<Renderer>().material.color.a >= 1f) && !Signal)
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
	}

	public virtual IEnumerator FadeOut()
	{
		Signal = true;
		yield return new WaitForSeconds(0.5f);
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
