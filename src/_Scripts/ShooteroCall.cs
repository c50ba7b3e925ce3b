/*
 * At startup, posts a fixed field to a server and acts on the trimmed reply. Two codes store 1 or
 * 2 in the ShooteroCall preference that OtherGames reads, and a third grants one no_ads store
 * item. Errors and unknown replies change nothing.
 */
using UnityEngine;
using System.Collections;
using Soomla.Store;

[System.Serializable]
public class ShooteroCall	: MonoBehaviour
{
	WWWForm form;
	string url;



public ShooteroCall()
{
	url = "http://www.garterixgames.example/shootero/batch_callback.php";
}

public virtual IEnumerator  Start()
{
 

	DontDestroyOnLoad(gameObject);
	form = new WWWForm();
	form.AddField("batch_call", "shootero_bc_mb");
	WWW Request = new WWW(url, form);
	
	yield return Request;

	string Message = string.Empty;

	
	if (Request.error != null) {
	print(Request.error);
        yield break; // Return out of the function, as there was an error
    }
	Message = Request.text.Trim();
	
	
	
	if (Message == "register_bc_1") 
	{
		PlayerPrefs.SetInt("ShooteroCall", 1);
		yield break;
	}

	
	if (Message == "register_bc_2") 
	{
		PlayerPrefs.SetInt("ShooteroCall", 2);
		yield break;
	}
	
	if (Message == "register_bc_3")
	{
		StoreInventory.GiveItem("no_ads",1);
		
		yield break;
	}
}
}
