/*
 * Fires one burst of GenerateNumber Prefab copies from the generator's side, one every Speed
 * seconds after FirstWait. Each copy gets a sound, a sideways push, a random size, its own force,
 * and SpeedFallOff (with WaitAfterPush) and FastKillOff messages. SurvivalOption, invoked every
 * DifficultTime seconds, keeps shortening Speed and strengthening Gravity and MaxSpeed, and later
 * spawns in the burst pick up those values.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Side_Generator : MonoBehaviour {
	
	public GameObject Prefab;
	public Vector2	FirstPush;
	public float	RandomPush=50;
	public float	WaitAfterPush=0.5f;
	public AudioClip Loole_Audio;
	public float	FirstWait=1;
	public int		WaitRange=60;
	
	public int		GenerateNumber=10;
	public float	Speed =1;
	public float 	range=1;
	public float	ScaleRange;
	public float	MaxSpeed = -3;
	public Vector2 Gravity = new Vector2(0,0);
	public Vector2 RandomGravity = new Vector2 (0,-0.03f);
	public int		DifficultTime=10;
	public Vector2  DifficultGravity = new Vector2 (0,-0.2f);
	public float	DifficultSpeed=0.01f;
	public float	DifficultMaxSpeed=0.1f;
	public int		StartGravityTime=120;
	public float	FinalGenerateRate=0.13f;
	public int		MaxNumberGenrate = 120;
	private int		StartTime;
	private bool	Stop;
	private Vector3 FinalGravity= new Vector3 (0,0,0);
	
	
	public IEnumerator Start () {
	
		StartTime=(int)Time.time;
		yield return new WaitForSeconds(FirstWait);
		StartCoroutine (Generate ());
	
	}
	
	public IEnumerator Generate () {
		
		int	GN =0;
		while(GN<GenerateNumber){
			yield return new WaitForSeconds(Speed);
			// The count rises even when Stop skips the spawn, so a pause shortens the burst rather
			// than delaying it.
			GN++;
			if(!Stop)	Create();
			
		}
		yield return new WaitForSeconds(WaitRange);
		
		
	}
	

	public void Create () {
		
		GetComponent<AudioSource>().PlayOneShot(Loole_Audio);
		// instantiate: sets the position and orientation for the new spawned object.
		GameObject	NewMeteor=(GameObject)Instantiate(Prefab, new Vector3(transform.position.x ,transform.position.y+ Random.Range(0,range),transform.position.z), Quaternion.identity );
		// The push is applied once, at spawn. With FirstPush.x 0 and RandomPush 50, the x push is
		// a float between 1 and 50.
		NewMeteor.GetComponent<Rigidbody>().AddForce( FirstPush.x + Random.Range(1, RandomPush), FirstPush.y, 0);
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
		NewMeteor.SendMessage("SpeedFallOff",WaitAfterPush);		
		NewMeteor.SendMessage("FastKillOff");		

	}
	
	public void SurvivalOption () {
	
		if (Speed>FinalGenerateRate)		Speed-=DifficultSpeed	;
		
		// There is no quarter-step phase here. Once past StartGravityTime, each tick adds the full
		// steps, and MaxSpeed stops changing once it is at or below -10.
		if(Time.time>StartTime+StartGravityTime){
		
			Gravity.x+=DifficultGravity.x;
			Gravity.y+=DifficultGravity.y;
			if (MaxSpeed>-10)	MaxSpeed-=DifficultMaxSpeed;
		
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
