using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class FB_Login : MonoBehaviour
{
	private float button_scale_X;
	private float button_scale_Y;

	public virtual void  OnMouseUp()
	{
	}
	public virtual void  Main()
	{
	}
}
