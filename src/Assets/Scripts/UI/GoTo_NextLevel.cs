/*
 * Next-level button. It behaves like the restart button but loads the scene at the next build
 * index and leaves AudioListener.pause unchanged.
 */
using System.Collections;
using UnityEngine;

public class GoTo_NextLevel : MonoBehaviour
{
	private float button_scale_X;
	private float button_scale_Y;
	
	private GameObject AdManager;
	
	public virtual void Start()
	{
		button_scale_X = transform.localScale.x;
		button_scale_Y = transform.localScale.y;
		AdManager = GameObject.Find("AdManager");
	}
	
	public virtual IEnumerator OnMouseUp()
	{
		transform.localScale = new Vector3(0.02f, 0.04f, transform.localScale.z);
		// This must come before WaitForSeconds, which never ends while timeScale is 0.
		Time.timeScale = 1f;
		Menu_Controler.State = "World1";
		yield return new WaitForSeconds(0.2f);
		AdManager.SendMessage("ShowInterstitialAD");
		transform.localScale = new Vector3(button_scale_X, button_scale_Y, transform.localScale.z);
		GameControler.InMenu = false;
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	
	public GoTo_NextLevel()
	{
	}
}
