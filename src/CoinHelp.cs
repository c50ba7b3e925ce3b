/*
 * Runs a timed coin-shower hint. The object's own renderer and Felesh start fully transparent.
 * After FirstWait the Trigger is enabled, a second later 60 coins are spawned and the static flags
 * TimeBonusShow and ShowCoinHelp are raised. After SecondWait both renderers fade in, hold for
 * three seconds, then fade out, and the object destroys itself. Each stage launches the next with
 * StartCoroutine_Auto, so Start is the only entry point.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CoinHelp : MonoBehaviour
{
	public GameObject Coin;

	public Collider Trigger;

	public Renderer Felesh;

	public float FirstWait = 5f;

	public float SecondWait = 3f;

	private bool Signal;

	[NonSerialized]
	public static bool ShowCoinHelp;

	public virtual IEnumerator  Start()
	{
		// The static flag outlives any one instance, so it is cleared here and only set true once
		// the coins start falling.
		ShowCoinHelp = false;
		Color coinColor = GetComponent<Renderer>().material.color;
		coinColor.a = 0;
		GetComponent<Renderer>().material.color = coinColor;
		Color arrowColor = Felesh.material.color;
		arrowColor.a = 0;
		Felesh.material.color = arrowColor;
		yield return new WaitForSeconds(FirstWait);
		Trigger.enabled = true;
		yield return new WaitForSeconds(1);
		StartCoroutine_Auto(ShootCoin());
		GameControler.TimeBonusShow = true;
		ShowCoinHelp = true;
		yield return new WaitForSeconds(SecondWait);
		StartCoroutine_Auto(FadeIn());
	}

	public virtual IEnumerator  ShootCoin()
	{
		{
			int i = 0;
			while (i < 60) {
				// The int overload of Random.Range gives a whole x from -6 to 5, while y is a
				// float from 4 to 11. With 0.025 s between spawns, the 60 coins take about 1.5 s.
				GameObject create = (GameObject)Instantiate(Coin, new Vector3(UnityEngine.Random.Range(-6, 6), UnityEngine.Random.Range(4f, 11f), 0f), Quaternion.identity);
				create.GetComponent<Rigidbody>().AddForce(0f, -200, 0f);
				yield return new WaitForSeconds(0.025f);
				i++;
			}
		}
	}

	public virtual IEnumerator  FadeIn()
	{
		Signal = true;
		// Alpha rises 0.02 per frame, so about 50 frames from 0. The value is clamped to 1 after
		// the loop because float steps can overshoot it.
		while (GetComponent<Renderer>().material.color.a < 1f) {			
			Color coinColor = GetComponent<Renderer>().material.color;
			coinColor.a += 0.02f;
			GetComponent<Renderer>().material.color = coinColor;
			Color arrowColor = Felesh.material.color;
			arrowColor.a += 0.02f;
			Felesh.material.color = arrowColor;
			yield return 0;
		}
		Color finalCoinColor = GetComponent<Renderer>().material.color;
		finalCoinColor.a = 1f;
		GetComponent<Renderer>().material.color = finalCoinColor;
		Color finalArrowColor = Felesh.material.color;
		finalArrowColor.a = 1f;
		Felesh.material.color = finalArrowColor;
		yield return new WaitForSeconds(3);
		Trigger.enabled = false;
		StartCoroutine_Auto(FadeOut());
	}

	public virtual IEnumerator  FadeOut()
	{
		while (GetComponent<Renderer>().material.color.a > 0) {			
			Color coinColor = GetComponent<Renderer>().material.color;
			coinColor.a -= 0.02f;
			GetComponent<Renderer>().material.color = coinColor;
			Color arrowColor = Felesh.material.color;
			arrowColor.a -= 0.02f;
			Felesh.material.color = arrowColor;
			yield return 0;
		}
		Color finalCoinColor = GetComponent<Renderer>().material.color;
		finalCoinColor.a = 0;
		GetComponent<Renderer>().material.color = finalCoinColor;
		Color finalArrowColor = Felesh.material.color;
		finalArrowColor.a = 0;
		Felesh.material.color = finalArrowColor;
		GameControler.TimeBonusShow = false;
		// TimeBonusShow is cleared only here, at the very end of the chain started by Start.
		Destroy(gameObject);
	}
}
