/*
 * Forces Time.timeScale to _TimeScal on every frame, with 0.5 as the default.
 */
using System;
using UnityEngine;

[Serializable ()]
public class _TimeScale : MonoBehaviour {
	
	
	public float _TimeScal;
	
	public _TimeScale(){
		_TimeScal = 0.5F;
	}	
	
	public virtual void Start (){
	}
	
	public virtual void Update(){

		Time.timeScale = _TimeScal;

		


	}
}
