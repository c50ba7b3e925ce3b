/*
 * Spawns objects without end: a loop in Start creates one every Speed seconds unless Stop is set,
 * and SurvivalOption, repeated every DifficultTime seconds from Awake, shortens that interval and,
 * once StartGravityTime has passed, strengthens the Gravity and MaxSpeed handed to each new
 * object. StopGenerate pauses creation for a given number of seconds. Create works like the
 * fixed-time generator but sends no sine settings.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[Serializable]
public class Lole_S : MonoBehaviour{
	public GameObject[] Prefab;
	public Vector2 FirstPush;
	public float RandomPush = 50f;
	public Transform Point;
	public float WaitAfterPush = 0.5f;
	public float FirstWait = 1f;
	public float Speed = 1f;
	public float range = 1f;
	public float ScaleRange;
	public float MaxSpeed = -3f;
	public Vector2 Gravity = new Vector2(0,0);
	public Vector2 RandomGravity = new Vector2(0,-0.03f);
	public int DifficultTime = 10;
	public Vector2 DifficultGravity = new Vector2(0,-0.2f);
	public float DifficultSpeed = 0.01f;
	public float DifficultMaxSpeed = 0.1f;
	
	public int StartGravityTime = 120;
	public float FinalGenerateRate = 0.13f;
	public int MaxNumberGenrate = 120;
	public int SpeedStopTime = 500;
	private int StartTime;
	private bool Stop;
	Vector3 FinalGravity = new Vector3(0,0,0);
	
	
 
	public IEnumerator Start(){
		// Truncated to whole seconds; SurvivalOption measures its time thresholds from here.
		StartTime = (int)Time.time; 
		yield return new WaitForSeconds(FirstWait);
		while(true){
		// Speed is read on each pass, so SurvivalOption's reductions take effect on the next wait.
		yield return new WaitForSeconds(Speed);
		// While stopped the loop keeps waiting and only skips creation, so spawning resumes on the
		// normal rhythm.
		if(!Stop){Create();}
		}
	}

	
	public void Create(){
		var Snum = UnityEngine.Random.Range(0,3);
		GameObject Obgects;
      	Obgects = Instantiate(Prefab[Snum],new Vector3(Point.transform.position.x + UnityEngine.Random.Range(-range,range),Point.transform.position.y + UnityEngine.Random.Range(0,range),Point.transform.position.z), Quaternion.identity) as GameObject;
		Obgects.GetComponent<Rigidbody>().AddForce(FirstPush.x + UnityEngine.Random.Range(1,RandomPush),FirstPush.y,0);
		
		var RandomScale = UnityEngine.Random.Range(-ScaleRange/2,ScaleRange);
		var Scale = Obgects.transform.localScale;
		Scale.x = Scale.x + RandomScale;
		Scale.y = Scale.y + RandomScale;
		Obgects.transform.localScale = Scale;
		
		FinalGravity.x = Gravity.x + UnityEngine.Random.Range(0,RandomGravity.x);
		FinalGravity.y = Gravity.y + UnityEngine.Random.Range(0,RandomGravity.y);
		FinalGravity.z = MaxSpeed;
		
		Obgects.SendMessage("AddForces",FinalGravity);
		Obgects.SendMessage("SpeedFallOff",WaitAfterPush);
		Obgects.SendMessage("FastKillOff");
	}
	
	
	public void SurvivalOption(){
		// Steps stop once Speed is no longer above FinalGenerateRate; with defaults 1, 0.01 and
		// 0.13 that is about 87 steps, roughly 870 seconds at a DifficultTime of 10.
		if(Speed > FinalGenerateRate){Speed = Speed - DifficultSpeed;}
		// Checked first so the later, gentler stage wins: with defaults 120 and 500, steps from
		// 120 s to 500 s add the full DifficultGravity (y -0.2), and after 500 s a quarter (y
		// -0.05).
		if(Time.time > StartTime + StartGravityTime && Time.time > StartTime + SpeedStopTime){
			Gravity.x = Gravity.x + DifficultGravity.x/4;
			Gravity.y = Gravity.y + DifficultGravity.y/4;
			// MaxSpeed stops falling once at or below -10, but the last step can pass it, e.g.
			// -9.95 - 0.1 = -10.05.
			if(MaxSpeed > -10){MaxSpeed = MaxSpeed - DifficultMaxSpeed/4;}
		}
		else if(Time.time > StartTime + StartGravityTime){
		Gravity.x = Gravity.x + DifficultGravity.x;
		Gravity.y = Gravity.y + DifficultGravity.y;
		if(MaxSpeed > -10){MaxSpeed = MaxSpeed - DifficultMaxSpeed;}
		}
		
	}
	
	/// <summary>
	/// If called again while running, the first call to finish clears Stop.
	/// </summary>
	public IEnumerator StopGenerate(int time){
		Stop = true;
		yield return new WaitForSeconds(time);
		Stop = false;
		
	}
	
	public void Awake () {
		// First run is DifficultTime seconds after Awake, then every DifficultTime seconds.
		InvokeRepeating("SurvivalOption", DifficultTime, DifficultTime);
	}
}
