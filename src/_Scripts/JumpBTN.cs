/*
 * A GUITexture jump button that sends CallJump to the object named Player and shrinks itself for
 * 0.1 seconds. Touches are polled in Update, while mouse release covers other platforms.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class JumpBTN	: MonoBehaviour
{
GameObject _Player;

float button_scale_X;
float button_scale_Y;
	public JumpBTN()
	{
	}
public virtual void  Start()
 {
	 _Player = GameObject.Find("Player");
	 button_scale_X = transform.localScale.x;
	 button_scale_Y = transform.localScale.y;
 }

public virtual void Update ()
{
	if(Input.touchCount > 0)					
	{
		for(var i = 0 ; i < Input.touchCount ; i++)
		{
			Touch t = Input.GetTouch(i);
			if(t.phase == TouchPhase.Began)
			{
				// Only touches that begin this frame count, so a held finger fires one jump. Each
				// touch that hits the texture starts its own coroutine.
				if (GetComponent<GUITexture>().HitTest(t.position)) 
				{StartCoroutine (OnTouchUp());}
			}
		}
	}
}

public  virtual IEnumerator  OnMouseUp()
 	{
		// On Android jumps come from the touch path, so this exits and no second CallJump is sent.
		if(Application.platform == RuntimePlatform.Android)
			yield break;
		
		_Player.SendMessage("CallJump");
		transform.localScale = new Vector3(0.02f,0.04f,transform.localScale.z);
		
		yield return new WaitForSeconds(0.1f);
		transform.localScale = new Vector3(button_scale_X,button_scale_Y,transform.localScale.z);
 }
 
  public  virtual IEnumerator  OnTouchUp()
 	{
		_Player.SendMessage("CallJump");
		transform.localScale = new Vector3(0.02f,0.04f,transform.localScale.z);
		
		yield return new WaitForSeconds(0.1f);
		transform.localScale = new Vector3(button_scale_X,button_scale_Y,transform.localScale.z);
 }
}
