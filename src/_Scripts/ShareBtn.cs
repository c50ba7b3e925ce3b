/*
 * On release, squashes the button for ten frames and restores the x and y scale saved in Start. It
 * then asks the GeneralSharing object to open sharing.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ShareBtn	: MonoBehaviour
{
float button_scale_X;
float button_scale_Y;







	public ShareBtn()
	{
	}
public  virtual  void  Start()
 {
	 button_scale_X = transform.localScale.x;
	 button_scale_Y = transform.localScale.y;
 }

public  virtual IEnumerator  OnMouseUp()
 	{
		transform.localScale = new Vector3(0.01f,0.02f,transform.localScale.z);
		int i = 0;
		while (i < 10) {
			i++;
			yield return null;
		}
		transform.localScale = new Vector3(button_scale_X,button_scale_Y,transform.localScale.z);
		GameObject.Find("GeneralSharing").SendMessage("OnAndroidMediaSharingClick");
 	}








}
