/*
 * Spawns objects on a fixed interval started in Awake, each a random choice from the first three
 * prefabs placed near Point, pushed, rescaled and sent its sine settings, drift force, delay and
 * kill message. Start ends the repeating spawn after MaxTime plus FirstWait seconds, which gives
 * about MaxTime seconds of spawning, and if MainGenerator is set raises the static
 * GameControler.GeneratFinal flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[Serializable]
public class Lole : MonoBehaviour{
	public GameObject[] Prefab;
	public int MaxTime = 60;
	public bool MainGenerator = true;
	public int MaxNumber = 10;
	int Number_Cuont;
	public float FirstWait = 1f;
	public float Speed = 1f;
	public float range = 1f;
	public float ScaleRange;
	public float MaxSpeed = -3f;
	public Vector2 Gravity = new Vector2(0,0);
	public Vector2 RandomGravity = new Vector2(0,-0.03f);
	Vector3 FinalGravity = new Vector3(0,0,0);
	public Vector2 FirstPush;
	public float RandomPush = 50f;
	public Transform Point;
	
	float Sin_Speed;
	float Sin_Min_X;
	float Sin_Max_x;
	
	public float WaitAfterPush = 0.5f;
 
	public IEnumerator Start(){
		yield return new WaitForSeconds(MaxTime + FirstWait);
		CancelInvoke("Create");
		if(MainGenerator){
		GameControler.GeneratFinal = true;}
	}

	
	public void Create(){
		// Int Range returns 0, 1 or 2, so Prefab needs at least three entries.
		var Snum = UnityEngine.Random.Range(0,3);
		GameObject Obgects ;
      	// x is jittered by up to ±range and y raised by 0 to range above Point.
      	Obgects = Instantiate(Prefab[Snum],new Vector3(Point.transform.position.x + UnityEngine.Random.Range(-range,range),Point.transform.position.y + UnityEngine.Random.Range(0,range),Point.transform.position.z), Quaternion.identity) as GameObject;
		// Adds 1 to RandomPush on top of FirstPush.x; y gets FirstPush.y unchanged.
		Obgects.GetComponent<Rigidbody>().AddForce(FirstPush.x + UnityEngine.Random.Range(1,RandomPush),FirstPush.y,0);
		
		// Range runs from -ScaleRange/2 to ScaleRange, so growth is likelier than shrinking:
		// ScaleRange 0.4 adds between -0.2 and 0.4 to x and y, leaving z alone.
		var RandomScale = UnityEngine.Random.Range(-ScaleRange/2,ScaleRange);
		var Scale = Obgects.transform.localScale;
		Scale.x = Scale.x + RandomScale;
		Scale.y = Scale.y + RandomScale;
		Obgects.transform.localScale = Scale;
		
		// With the default RandomGravity.y of -0.03, y lands between Gravity.y - 0.03 and
		// Gravity.y; z carries MaxSpeed so all three values travel in one message.
		FinalGravity.x = Gravity.x + UnityEngine.Random.Range(0,RandomGravity.x);
		FinalGravity.y = Gravity.y + UnityEngine.Random.Range(0,RandomGravity.y);
		FinalGravity.z = MaxSpeed;
		
		// SendMessage requires a receiver by default, so every prefab needs handlers for these
		// four messages or Unity logs an error.
		Obgects.SendMessage("AddSin",new Vector3(Sin_Speed,Sin_Min_X,Sin_Max_x));
		Obgects.SendMessage("AddForces",FinalGravity);
		Obgects.SendMessage("SpeedFallOff",WaitAfterPush);
		Obgects.SendMessage("FastKillOff");
	}

	
	public void Awake () {
		InvokeRepeating("Create", FirstWait, Speed);
	}
}
