/*
 * On every GUI event, places the inset corner Reight_X and Reight_Y pixels left of and below the
 * screen centre, keeping its size.
 */
using UnityEngine;

[System.Serializable]
public class GUI_Pos : MonoBehaviour
{
	public int Reight_X;
	public int Reight_Y;
	public GUI_Pos()
	{
	}
	public virtual void  OnGUI()
	{
		GetComponent<GUITexture>().pixelInset = new Rect(UnityEngine.Screen.width / 2 - Reight_X, UnityEngine.Screen.height / 2 - Reight_Y, GetComponent<GUITexture>().pixelInset.width, GetComponent<GUITexture>().pixelInset.height);
	}
}
