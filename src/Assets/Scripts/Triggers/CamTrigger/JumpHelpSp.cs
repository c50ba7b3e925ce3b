using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class JumpHelpSp : MonoBehaviour
{
	public GameObject JumpLine;

	public GameObject BlackPage;

	private bool Signal;

	public Renderer Felesh;

	public float FirstWait;

	public float Wait;

	public GameObject _Player;

	public JumpHelpSp()
	{
		FirstWait = 5f;
		Wait = 5f;
	}

	public virtual IEnumerator Start()
	{
		GetComponent<Renderer>().material.color = new Color(GetComponent<Renderer>().material.color.r, GetComponent<Renderer>().material.color.g, GetComponent<Renderer>().material.color.b, 0);
		Felesh.material.color = new Color(Felesh.material.color.r, Felesh.material.color.g, Felesh.material.color.b, 0);
		JumpLine.GetComponent<Renderer>().material.color = new Color(JumpLine.GetComponent<Renderer>().material.color.r, JumpLine.GetComponent<Renderer>().material.color.g, JumpLine.GetComponent<Renderer>().material.color.b, 0);
		BlackPage.GetComponent<Renderer>().material.color = new Color(BlackPage.GetComponent<Renderer>().material.color.r, BlackPage.GetComponent<Renderer>().material.color.g, BlackPage.GetComponent<Renderer>().material.color.b, 0);
		yield return new WaitForSeconds(FirstWait);
		StartCoroutine_Auto(FadeIn());
	}

	public virtual void Update()
	{
		float num = _Player.transform.position.y + 1.5f;
		Vector3 position = JumpLine.transform.position;
		float num2 = num;
		position.y = num2;
		JumpLine.transform.position = position;
		float num3 = JumpLine.transform.position.y + 1.62f;
		Vector3 position2 = transform.position;
		float num4 = num3;
		position2.y = num4;
		transform.position = position2;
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
			float num3 = Felesh.material.color.a + 0.02f;
			Color color4 = Felesh.material.color;
			float num4 = num3;
			color4.a = num4;
			Felesh.material.color = color4;
			float num5 = JumpLine.GetComponent<Renderer>().material.color.a + 0.02f;
			Color color7 = JumpLine.GetComponent<Renderer>().material.color;
			float num6 = num5;
			color7.a = num6;
			JumpLine.GetComponent<Renderer>().material.color = color7;
			if (!(BlackPage.GetComponent<Renderer>().material.color.a >= 0.3f))
			{
				float num7 = BlackPage.GetComponent<Renderer>().material.color.a + 0.01f;
				Color color10 = BlackPage.GetComponent<Renderer>().material.color;
				float num8 = num7;
				color10.a = num8;
				BlackPage.GetComponent<Renderer>().material.color = color10;
			}
			yield return null;
		}
		float num9 = 1f;
		Color color13 = GetComponent<Renderer>().material.color;
		float num10 = num9;
		color13.a = num10;
		GetComponent<Renderer>().material.color = color13;
		float num11 = 1f;
		Color color16 = Felesh.material.color;
		float num12 = num11;
		color16.a = num12;
		Felesh.material.color = color16;
		yield return new WaitForSeconds(Wait);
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
			float num5 = JumpLine.GetComponent<Renderer>().material.color.a - 0.02f;
			Color color7 = JumpLine.GetComponent<Renderer>().material.color;
			float num6 = num5;
			color7.a = num6;
			JumpLine.GetComponent<Renderer>().material.color = color7;
			float num7 = BlackPage.GetComponent<Renderer>().material.color.a - 0.01f;
			Color color10 = BlackPage.GetComponent<Renderer>().material.color;
			float num8 = num7;
			color10.a = num8;
			BlackPage.GetComponent<Renderer>().material.color = color10;
			yield return null;
		}
		float num9 = 0f;
		Color color13 = GetComponent<Renderer>().material.color;
		float num10 = num9;
		color13.a = num10;
		GetComponent<Renderer>().material.color = color13;
		float num11 = 0f;
		Color color16 = Felesh.material.color;
		float num12 = num11;
		color16.a = num12;
		Felesh.material.color = color16;
		UnityEngine.Object.Destroy(gameObject);
		UnityEngine.Object.Destroy(JumpLine);
	}

	public virtual void Main()
	{
	}
}
