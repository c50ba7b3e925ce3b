/*
 * Spawns Prefab copies every Speed seconds, each with a random size and its own force.
 * SurvivalOption, scheduled in Awake, cuts Speed and strengthens Gravity and MaxSpeed. The Start
 * loop and Create read those values afresh on each pass. No spawn happens while
 * GameControler.Enemys exceeds the shared SurvivalControler.MaxNumberGenrate, or while
 * StopGenerate holds Stop.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Generater_S : MonoBehaviour {
	
	public GameObject Prefab;
	public float	FirstWait=1;
	public float	Speed =1;
	public float 	range=1;
	public float	ScaleRange;
	public float	MaxSpeed = -3;
	public Vector2 Gravity = new Vector2(0,0);
	public Vector2 RandomGravity = new Vector2 (0,-0.03f);
	public int		DifficultTime=20;
	public Vector2  DifficultGravity = new Vector2 (0,-0.2f);
	public float	DifficultSpeed=0.01f;
	public float	DifficultMaxSpeed=0.1f;
	public int		StartGravityTime=120;
	public float	FinalGenerateRate=0.13f;
	private int		StartTime;
	private bool	Stop;
	
	public int		SpeedStopTime=500;
	
	
	private Vector3 FinalGravity= new Vector3 (0,0,0);
	
	

	public IEnumerator Start () {
	
		StartTime=(int)Time.time;
		yield return new WaitForSeconds(FirstWait);
		while(true){
			yield return new WaitForSeconds(Speed);
			if(!Stop)	Create();

		}
	
	}
	

	public void Create () {

		
		if(GameControler.Enemys>SurvivalControler.MaxNumberGenrate)		return;
		// instantiate: sets the position and orientation for the new spawned object.
		GameObject	NewMeteor=(GameObject)Instantiate(Prefab, new Vector3(transform.position.x + Random.Range(-range,range),transform.position.y+ Random.Range(0,range),transform.position.z), Quaternion.identity );
		// With ScaleRange 1, the offset lies between -0.5 and 1 and is added equally to the x and
		// y scale.
		float	RanScale = Random.Range (-ScaleRange/2,ScaleRange);
		Vector3	NewScale = NewMeteor.transform.localScale;
		NewScale.x+=RanScale;
		NewScale.y+=RanScale;
		NewMeteor.transform.localScale = NewScale;

		/// Set unique Gravity
		FinalGravity.x=Gravity.x+ Random.Range (0,RandomGravity.x);
		FinalGravity.y=Gravity.y+ Random.Range (0,RandomGravity.y);
		FinalGravity.z=MaxSpeed;
		NewMeteor.SendMessage("AddForces",FinalGravity);		

	}
	
	public void SurvivalOption () {
	
		// Speed can end just below FinalGenerateRate: 0.135 minus 0.01 gives 0.125, and the check
		// then stops further cuts.
		if (Speed>FinalGenerateRate)		Speed-=DifficultSpeed	;
		
		if(Time.time>StartTime+StartGravityTime){

	
			// Ticks past StartGravityTime and up to SpeedStopTime seconds from start take full
			// steps; later ticks take quarter steps. With the defaults, full steps run from 120 s
			// to 500 s.
			if (Time.time<=StartTime+SpeedStopTime){
		
				Gravity.x+=DifficultGravity.x;
				Gravity.y+=DifficultGravity.y;
				if (MaxSpeed>-10)	MaxSpeed-=DifficultMaxSpeed;
			
			}else{
		
				Gravity.x+=DifficultGravity.x/4;
				Gravity.y+=DifficultGravity.y/4;
				if (MaxSpeed>-10)	MaxSpeed-=DifficultMaxSpeed/4;
		
			}

		}
	
	}
	
	public IEnumerator StopGenerate (int time) {
		
		Stop=true;
		yield return new WaitForSeconds(time);
		Stop=false;
		
			
	}
	
	public void Awake () {
		InvokeRepeating("SurvivalOption",DifficultTime,DifficultTime);
	}


}
