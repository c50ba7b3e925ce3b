/*
 * On mouse press, calls FB.AppRequest with a fixed invite message.
 */
using UnityEngine;

[System.Serializable]
public class FB_Invite : MonoBehaviour
{
	public GameDataManager GameDataManagerComponent;
	public virtual void  Start()
	{
		GameDataManagerComponent = UnityEngine.GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager;
	}
	public virtual void  OnMouseDown()
	{
		FB.AppRequest("Come and play Puffero with me!");
	}
}
