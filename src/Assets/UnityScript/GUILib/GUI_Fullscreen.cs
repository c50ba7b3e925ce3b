/*
 * At Start, sets an inset from half a screen left and below the anchor to 200 pixels beyond half a
 * screen right and above.
 */
using UnityEngine;

[System.Serializable]
public class GUI_Fullscreen : MonoBehaviour
{
	public GUI_Fullscreen()
	{
	}
	public virtual void  Start()
	{
		GetComponent<GUITexture>().pixelInset = new Rect(UnityEngine.Screen.width/ -2, UnityEngine.Screen.height/ -2, UnityEngine.Screen.width + 200, UnityEngine.Screen.height + 200);
	}
}
