/*
 * A season arrow that tells LevelsManager to page forward or back, plays a move sound through
 * MenuController and pulses its scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SeasonsRequest	: MonoBehaviour
{
	public bool Next;
	public bool Back;
	
	public  GameObject LevelsManager;
	
	private  Vector3 BtnScale;
	
	public SeasonsRequest()
	{
	}
public virtual void  Awake()
{
	BtnScale = transform.localScale;
}
public virtual void  OnEnable()
{
	// Size is reset on every enable, so a button hidden mid-pulse by SetSeason returns at normal
	// size.
	transform.localScale = BtnScale;
}

public  virtual  IEnumerator  OnMouseDown()
 	{
		
		if(Next)
		LevelsManager.SendMessage("NextSeason");
		if(Back)
		LevelsManager.SendMessage("BackSeason");
		
		GameObject.Find("MenuController").SendMessage("MovekAudio");
		transform.localScale = transform.localScale * 1.2f;
		yield return new WaitForSeconds(0.1f);
		transform.localScale = BtnScale;
 	}
}
