/*
 * Shows FireHelp once GameControler.BonusTornado becomes positive, and destroys this helper after
 * Wait seconds, or at once if the count returns to zero first.
 */
using UnityEngine;
using System.Collections;
	


[System.Serializable]
public class ItemHelp : MonoBehaviour 
{
	public GameObject FireHelp;
	public float Wait=5;
	private bool Signal;
	public virtual void  Start ()
	{
		FireHelp.SetActive(false);
	}

	public virtual void  Update ()
	{
		// Signal stops FadeIn from being started again on every later frame.
		if ((GameControler.BonusTornado > 0) && !Signal)
		{
			StartCoroutine_Auto(FadeIn());
		}
		if (Signal && (GameControler.BonusTornado == 0))
		{
			FadeOut();
		}
	}

	public virtual IEnumerator FadeIn()
	{
		Signal=true;
		FireHelp.SetActive(true);
		yield return new WaitForSeconds (Wait);
		Destroy(gameObject);
	}

	public virtual void  FadeOut ()
	{
		Destroy(gameObject);
	}
}
