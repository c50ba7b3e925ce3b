/*
 * Scales the GUITexture inset once at Start from a 1438x900 layout; on 1920x1080, x is about 1.335
 * and y is 1.2.
 */
using UnityEngine;

[System.Serializable]
public class GUIScale : MonoBehaviour
{
	private float Screen_width=1438f;
	private float Screen_height=900f;
	private float x;
	private float y;
	public virtual void  Start()
	{
		x = UnityEngine.Screen.width / Screen_width;
		y = UnityEngine.Screen.height / Screen_height ;
		Rect inset = GetComponent<GUITexture>().pixelInset;
		inset.x *= x;
		inset.y *= y;
		inset.width *= x;
		inset.height *= y;
		GetComponent<GUITexture>().pixelInset = inset;
	}
}
