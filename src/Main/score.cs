/*
 * Grows a score popup by 0.12 per second and lifts it 1 unit per second until its x scale gains
 * 0.1, about 0.83 s, then destroys it.
 */
using UnityEngine;
using System;
using System.Collections;
[System.Serializable]
public class score : MonoBehaviour
{
	Vector3 OldScale;

	public IEnumerator  Start ()
	{
		OldScale = transform.localScale;
 		while (transform.localScale.x < OldScale.x + .1f)
 		{
 		   transform.localScale = transform.localScale + new Vector3(.12f, .12f, .2f) * Time.deltaTime;
 		   var y = transform.position.y + 1 * Time.deltaTime;
 		   var Pos = transform.position;
 		   Pos.y = y;
 		   transform.position = Pos;  	  
 		   yield return null;
 		}
 		
 		Destroy(gameObject);
	}
	
}
