/*
 * Spawns Prefab clones at a random spot near this object, at a shortening interval, for a fixed
 * time, then stops. Awake starts the repeating Option timer, which shortens Speed. Start waits
 * FirstWait and launches MainLoop. After MaxTime more seconds it sets Stop, which MainLoop checks
 * before each wait. Each clone gets a random scale change and a Vector3 of forces through
 * AddForces.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Generater : MonoBehaviour
{
	public GameObject Prefab;
	public int MaxTime = 60;
	public bool MainGenerator = true;
	public float FirstWait = 1f;
	public float Speed = 1f;
	public float range = 1f;
	public float ScaleRange;
	public float MaxSpeed = -3f;

	public Vector2 Gravity = new Vector2(0, 0);
	public Vector2 RandomGravity = new Vector2(0, -0.03f);
	public int DifficultTime = 10;
	public float DifficultSpeed = 0.03f;
	public float FinalGenerateRate = 0.2f;
	private bool Stop;
	
	
	private Vector3 FinalGravity = new Vector3(0, 0, 0);
	private float Sin_Speed;
	private float Sin_Min_X;
	private float Sin_Max_x;
	
	public virtual IEnumerator Start () {
		
		yield return new WaitForSeconds(FirstWait);
		StartCoroutine(MainLoop());
		// MaxTime counts from after FirstWait, because MainLoop is started without waiting for it
		// to finish.
		yield return new WaitForSeconds(MaxTime);
		Stop = true;
		if(MainGenerator)
		GameControler.GeneratFinal = true;
	}
	
	public virtual IEnumerator MainLoop(){
		while(!Stop){
			yield return new WaitForSeconds(Speed);
			Create();
		}
	}
	
	public virtual void Create(){
		var myclone = (GameObject)Instantiate(Prefab, new Vector3(transform.position.x+Random.Range(-range,range), transform.position.y+Random.Range(0f,range), transform.position.z), Quaternion.identity);	//Instantiate 오브젝트 위치조정 (Instantiate(오브젝트, (x,y,z), Quaternion.identity))
		// The range is skewed toward growth: with ScaleRange 0.5 the change falls between -0.25
		// and 0.5.
		var BondScale = Random.Range(-ScaleRange/2,ScaleRange);
		Vector3 scale = myclone.transform.localScale;
		scale.x += BondScale;
		scale.y += BondScale;
		myclone.transform.localScale = scale;
		
		FinalGravity.x = Gravity.x+Random.Range(0f,RandomGravity.x);
		FinalGravity.y = Gravity.y+Random.Range(0f,RandomGravity.y);
		// MaxSpeed goes into z so one Vector3 carries all three values to AddForces.
		FinalGravity.z = MaxSpeed;
		
		myclone.SendMessage("AddForces",FinalGravity);
		
	}
	
	public virtual void Option(){
		// The check comes before the subtraction, so Speed can end up to DifficultSpeed below the
		// floor: with 1, 0.03 and 0.2 it stops near 0.19.
		if(Speed<=FinalGenerateRate)return;
		Speed-=DifficultSpeed;
	}
	
	public virtual void Awake(){
		// This runs from Awake, so difficulty steps are timed from activation, not from FirstWait,
		// and they keep firing after Stop.
		InvokeRepeating("Option",DifficultTime,DifficultTime);
	}
	
}
