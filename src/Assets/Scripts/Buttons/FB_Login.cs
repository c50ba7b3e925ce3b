/*
 * Shrinks the button for ten frames, restores it, then calls FB.Login and sends LoadBoard to the
 * object named Loading.
 */
using UnityEngine;

[System.Serializable]
public class FB_Login : MonoBehaviour
{
	private float button_scale_X;
	private float button_scale_Y;

	public virtual void  Start()
	{
		button_scale_X = this.transform.localScale.x;
		button_scale_Y = this.transform.localScale.y;
	}
	public virtual System.Collections.IEnumerator OnMouseUp()
	{
		transform.localScale = new Vector3(0.02f, 0.04f, transform.localScale.z);
		int i = 0;
		// The delay counts frames, so its length depends on frame rate.
		while (i < 10)
		{
			i++;
			yield return null;
		}
		transform.localScale = new Vector3(button_scale_X, button_scale_Y, transform.localScale.z);
		FB.Login();
		GameObject.Find("Loading").SendMessage("LoadBoard");
	}
}
