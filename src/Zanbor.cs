/*
 * After FirstWait seconds moves left at Speed units per second and destroys itself once past
 * Min_X. Shoot, scheduled from Awake to begin at FirstWait and repeat every ShootSpeed seconds,
 * drops a ZanborBoomb with a single 600 downward push.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[Serializable]
public class Zanbor : MonoBehaviour{
	
	public float FirstWait;
	public float Min_X;
	public float Speed = 4f;
	public float ShootSpeed = 1f;
	bool Signal;
	
	public GameObject ZanborBoomb;
	
	public IEnumerator Start ()
	{
		Signal = true;
		yield return new WaitForSeconds(FirstWait);
		Signal = false;
	}
	
	public void Update () {
	// Signal holds the enemy still only during the opening wait.
	if(Signal == true){return;}
	
		var Pos = transform.position;
		Pos.x = Pos.x - Speed * Time.deltaTime;
		transform.position = Pos;
		
		if(transform.position.x < Min_X){Destroy(gameObject);}
		
	}
	
	public void Shoot () {
		GameObject Obgects;
      	Obgects = Instantiate(ZanborBoomb,transform.position, Quaternion.identity) as GameObject;
		Obgects.GetComponent<Rigidbody>().AddForce(0,-600,0);
	}
	
	public void Awake () {
		// Uses the inspector FirstWait, so shooting starts when movement starts; the repeat ends
		// when the object is destroyed.
		InvokeRepeating("Shoot", FirstWait, ShootSpeed);
	}
}
