/*
 * Holds a JSON blob of game data and swaps it with a server through HTTP POST coroutines. Each
 * request first rebuilds the form from the current serialized JSON. Only GetScoreFromServer reads
 * the reply back into OnlineData.
 */
using UnityEngine;
using System.Collections;
using WyrmTale;
[System.Serializable]
public class GameData
{
	public WyrmTale.JSON OnlineData;
	[System.NonSerialized]
	public static bool Online;
	public string url;
	public WWWForm form;
	public GameData()
	{
		OnlineData = new WyrmTale.JSON();	
		url = "127.0.0.1/voodoo/register.php";
	}
	
	public virtual IEnumerator  GetScoreFromServer()
	{
		WWW w = null;
		preparForm();
		w = new WWW(url, form.data); 
		yield return w;
		processRequest(w);
	}
	
	public virtual IEnumerator  UpdateServerScore()
	{
		WWW w = null;
		preparForm();
		w = new WWW(url, form.data); 
		yield return w;
		w.Dispose();
	}
	
	public virtual void  preparForm()
	{
		form = new WWWForm();
		form.AddField("gameData", OnlineData.serialized);	
	}
	
	public virtual void  processRequest( WWW w)
	{
		// An error is only printed, and OnlineData stays as it was.
		if (w.error != null)
			MonoBehaviour.print(w.error);
		else
		{
			OnlineData.serialized = w.text;
		}
		w.Dispose();
	}
}
