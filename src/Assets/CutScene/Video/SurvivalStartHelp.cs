using UnityEngine;
using System.Collections;
	


[System.Serializable]
public class SurvivalStartHelp : MonoBehaviour 
{
	public float FadeOutTime=2.0f;
	private bool Signal;
	public virtual IEnumerator Start()
	{
		var startAlpha=0.0;
		var currentColor = GetComponent<Renderer>().material.color;
		Color newColor = currentColor;
		newColor.a = (float)startAlpha;
		var hiddenColor = newColor;
		GetComponent<Renderer>().material.color=hiddenColor;
		yield return new WaitForSeconds (1);
		StartCoroutine_Auto( FadeIn() );
		yield return new WaitForSeconds (FadeOutTime);
		StartCoroutine_Auto( FadeOut() );

	}
	public virtual IEnumerator FadeIn()
	{
		while ((GetComponent<Renderer>().material.color.a < 1) && !Signal)
		{
			var nextAlpha = GetComponent<Renderer>().material.color.a+0.02f;
			var currentColor = GetComponent<Renderer>().material.color;
			Color stepColor = currentColor;
			stepColor.a = (float)nextAlpha;
			GetComponent<Renderer>().material.color=stepColor;
			yield return null;
		}
		var fullAlpha = (float)1.0;
		Color lastColor = GetComponent<Renderer>().material.color;
		Color finalColor = lastColor;
		finalColor.a = (float)fullAlpha;
		GetComponent<Renderer>().material.color=finalColor;

	}
	public virtual IEnumerator FadeOut()
	{
		Signal=true;
		yield return new WaitForSeconds (0.5f);
		while (GetComponent<Renderer>().material.color.a >0)
		{
			var nextAlpha = GetComponent<Renderer>().material.color.a-0.02f;
			var currentColor = GetComponent<Renderer>().material.color;
			Color stepColor = currentColor;
			stepColor.a = (float)nextAlpha;
			GetComponent<Renderer>().material.color=stepColor;
			yield return null;
		}
		var zeroAlpha = (float)0;
		Color lastColor = GetComponent<Renderer>().material.color;
		Color finalColor = lastColor;
		finalColor.a = (float)zeroAlpha;
		GetComponent<Renderer>().material.color=finalColor;
		Destroy(gameObject);
	}
}
