using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class FB_Share : MonoBehaviour
{
	private float button_scale_X;
	private float button_scale_Y;
	private string Mode;
	private int Level;
	private int Score;
	public virtual void  Start()
	{
		button_scale_X = this.transform.localScale.x;
		button_scale_Y = this.transform.localScale.y;
	}
	public virtual void  initData(string mode, int level, int score)
	{
		Mode = mode;
		Level = level;
		Score = score;
	}
	public virtual void  OnMouseUp()
	{
	}
	public virtual void  Main()
	{
	}
}
