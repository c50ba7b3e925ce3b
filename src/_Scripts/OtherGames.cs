/*
 * A cross-promotion button whose icon and store link depend on the ShooteroCall preference that
 * ShooteroCall stores from a server reply. The value 0, also the default when unset, gives Icon1
 * and URL1. The values 1 and 2 both show Icon2 but open URL2 and URL3, and any other value changes
 * nothing.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class OtherGames	: MonoBehaviour
{
public string URL1 = "market://details?id=com.garterixgame.Puffero" ;
public string URL2 = "market://details?id=com.garterix.climbbubbleman" ;
public string URL3 = "market://details?id=com.garterix.savingbubbleman" ;

public Texture2D Icon1;
public Texture2D Icon2;

private  Vector3 BtnScale;

	public OtherGames()
	{
	}
public virtual void  Start()
{
	BtnScale = transform.localScale;
		if(PlayerPrefs.GetInt("ShooteroCall") == 0)
			GetComponent<Renderer>().material.mainTexture = Icon1;
		if(PlayerPrefs.GetInt("ShooteroCall") == 1)
			GetComponent<Renderer>().material.mainTexture = Icon2;
		if(PlayerPrefs.GetInt("ShooteroCall") == 2)
			GetComponent<Renderer>().material.mainTexture = Icon2;
}
	
	public virtual IEnumerator  OnMouseDown()
 	{
		// Grows 20% for 0.1 seconds, then snaps back to the size saved in Start.
		transform.localScale = transform.localScale * 1.2f;
		yield return new WaitForSeconds(0.1f);
		transform.localScale = BtnScale;
		
		if(PlayerPrefs.GetInt("ShooteroCall") == 0)
		Application.OpenURL(URL1);
		if(PlayerPrefs.GetInt("ShooteroCall") == 1)
		Application.OpenURL(URL2);
		if(PlayerPrefs.GetInt("ShooteroCall") == 2)
		Application.OpenURL(URL3);
 	}
}
