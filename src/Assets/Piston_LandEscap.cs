using UnityEngine;
using System.Collections;


/// <summary>
/// This piston moves along x between MinX and MaxX and switches EnemyTrigger together with Trigger.
/// Signal 10 and 11 match no movement branch, so the piston holds still while a coroutine runs.
/// </summary>
[System.Serializable]
public class Piston_LandEscap : MonoBehaviour {
		
	//Piston settings
	public float MinX;
	public float MaxX;
	public float Speed = 7f;
	public float UpDownSpeed = 12f;
	
	//delay before the piston starts to move
	public float Wait = 1f;
	public float WaitDown = 2f;
	
	//the trigger game object
	public Transform Trigger;
	public Transform EnemyTrigger;
	
	// 1 : piston down
	// 0 : piston up
	int Signal = 1;
	
	//Smooth velocity
	Vector3 velocity = Vector3.zero;
	
	public AudioClip PistonUp_Audio;
	public AudioClip PistonDown_Audio;
	public AudioClip PistonContact_Audio;
	public AudioClip PistonSteam_Audio;
	
	//true: it the piston goes from up to down
	//false: the piston goes from down to up
	public bool UpToDown = false;
	
	private float FakeSpeed;
	
	public GameObject Smoke;
	public Transform SmokePlace;

	void Start (){
		// An AudioSource is required on this object.
		GetComponent<AudioSource>().PlayOneShot(PistonUp_Audio);
	}
	
	void Update (){
		//if the piston goes from up to down
		if(!UpToDown){
			//if the piston arrived to left
			if(transform.position.x < (MinX + 0.1f) && Signal == 0){
				//wait signal
				Signal = 11;
				// Signal is set first because the coroutine reads it to pick its branch within
				// this call.
				StartCoroutine(ChangeMove());
				//piston go go to over to the left
				FakeSpeed = Speed;
			}
			
			//if the piston arrived over to the right
			if(transform.position.x > (MaxX - 0.1f) && Signal == 1){
				//play contact sound
				GetComponent<AudioSource>().PlayOneShot(PistonContact_Audio);
				Signal = 10;
				StartCoroutine(ChangeMove());
				//ban moving 
				Trigger.GetComponent<Collider>().enabled = false;
				// Both colliders stay off from the MaxX contact until the steam pause that follows
				// reaching MinX ends.
				EnemyTrigger.GetComponent<Collider>().enabled = false;
				//moves piston move faster
				FakeSpeed = UpDownSpeed;
			}
			
			//if it is a down piston , the piston movement is to the left
			if(Signal == 0){
				if (FakeSpeed > 2)
					FakeSpeed -= 0.25f;
				// The smooth time is FakeSpeed/10. On this leg FakeSpeed starts from UpDownSpeed:
				// 12 drops by 0.25 per frame for 40 frames to 2, a 0.2 s smooth time. The
				// per-frame steps make the ramp frame-rate dependent.
				float newX = Mathf.SmoothDamp (transform.position.x, MinX,  ref velocity.x, FakeSpeed/10);
				Vector3 temp = transform.position;
				temp.x = newX;
				transform.position = temp;
			}
			
			//if it is a down piston , the piston movement is to right
			if(Signal == 1){
				if (FakeSpeed > 0.5f)
					FakeSpeed -= 0.35f;
				// The y component holds this leg's velocity, so the two legs never share one. From
				// Speed 7, 19 frames of -0.35 leave 0.35, a 0.035 s smooth time. FakeSpeed is not
				// set in Start, so the first leg starts at 0 and moves almost at once.
				float newX = Mathf.SmoothDamp (transform.position.x, MaxX,  ref velocity.y, FakeSpeed/10);
				Vector3 temp = transform.position;
				temp.x = newX;
				transform.position = temp;
			}
			
		}
		//if the piston goes from left to right
		else{
			//if the piston arrived to left
			if(transform.position.x < (MinX + 0.1f) && Signal == 1){
				//wait signal
				Signal = 11;
				StartCoroutine(ChangeMoveUTD());
				//piston go go to over to the left
				FakeSpeed = Speed;
			}
			
			//if the piston arrived over to the right
			if(transform.position.x > (MaxX - 0.1f) && Signal == 0){
				GetComponent<AudioSource>().PlayOneShot(PistonContact_Audio);
				Signal = 10;
				StartCoroutine(ChangeMoveUTD());
				//ban moving 
				Trigger.GetComponent<Collider>().enabled = false;
				EnemyTrigger.GetComponent<Collider>().enabled = false;
				//moves piston move faster
				FakeSpeed = UpDownSpeed;
			}
			
			//if it is a down piston , the piston movement is to the left
			if(Signal == 1){
				if (FakeSpeed > 2)
					FakeSpeed -= 0.25f;
				float newX = Mathf.SmoothDamp (transform.position.x, MinX,  ref velocity.x, FakeSpeed/10);
				Vector3 temp = transform.position;
				temp.x = newX;
				transform.position = temp;
			}
			
			//if it is a down piston , the piston movement is to right
			if(Signal == 0){
				if (FakeSpeed > 0.5f)
					FakeSpeed -= 0.35f;
				float newX = Mathf.SmoothDamp (transform.position.x, MaxX,  ref velocity.y, FakeSpeed/10);
				Vector3 temp = transform.position;
				temp.x = newX;
				transform.position = temp;
			}
		}
	}
	
	IEnumerator ChangeMove (){
		//if it is a down piston
		if(Signal == 10){
			//impact effect
			yield return new WaitForSeconds(0.03f);
			Vector3 pos = transform.position;
			// Two 0.05 steps toward MinX and two back net to zero. No movement branch runs while
			// Signal is 10.
			pos.x -= 0.05f;
			transform.position = pos;
			yield return new WaitForSeconds(0.02f);
			pos = transform.position;
			pos.x -= 0.05f;
			transform.position = pos;
			yield return new WaitForSeconds(0.03f);
			pos = transform.position;
			pos.x += 0.05f;
			transform.position = pos;
			yield return new WaitForSeconds(0.02f);
			pos = transform.position;
			pos.x += 0.05f;
			transform.position = pos;
			//wait the delay time
			yield return new WaitForSeconds(WaitDown);
			//move piston to the left
			Signal = 0;
			GetComponent<AudioSource>().PlayOneShot(PistonDown_Audio);
		}
		//if it is a up piston
		else{
			// With Wait 1 this pauses 0.5 s, then 0.7 s more before the colliders come back. A
			// Wait of 0.5 or less leaves only the 0.7 s pause.
			yield return new WaitForSeconds(Wait - 0.5f);
			GetComponent<AudioSource>().PlayOneShot(PistonSteam_Audio);
			Instantiate(Smoke, SmokePlace.position, SmokePlace.rotation);
			yield return new WaitForSeconds(0.7f);
			//move piston up
			Signal = 1;
			//allow moving
			Trigger.GetComponent<Collider>().enabled = true;
			EnemyTrigger.GetComponent<Collider>().enabled = true;
			GetComponent<AudioSource>().PlayOneShot(PistonUp_Audio);
		}
	}
	
	/// <summary>
	/// This mirrors ChangeMove for UpToDown, where Signal 1 drives toward MinX and 0 toward MaxX.
	/// </summary>
	IEnumerator ChangeMoveUTD (){
		//if it is a up piston
		if(Signal == 10){
			//impact effect
			yield return new WaitForSeconds(0.03f);
			Vector3 pos = transform.position;
			pos.x -= 0.05f;
			transform.position = pos;
			yield return new WaitForSeconds(0.02f);
			pos = transform.position;
			pos.x -= 0.05f;
			transform.position = pos;
			yield return new WaitForSeconds(0.03f);
			pos = transform.position;
			pos.x += 0.05f;
			transform.position = pos;
			yield return new WaitForSeconds(0.02f);
			pos = transform.position;
			pos.x += 0.05f;
			transform.position = pos;
			//wait the delay time
			yield return new WaitForSeconds(WaitDown);
			//move piston to right
			Signal = 1;
			GetComponent<AudioSource>().PlayOneShot(PistonDown_Audio);
		}
		//if it is a down piston
		else{
			yield return new WaitForSeconds(Wait - 0.5f);
			GetComponent<AudioSource>().PlayOneShot(PistonSteam_Audio);
			Instantiate(Smoke, SmokePlace.position, SmokePlace.rotation);
			yield return new WaitForSeconds(0.7f);
			//move piston left
			Signal = 0;
			//allow moving
			Trigger.GetComponent<Collider>().enabled = true;
			EnemyTrigger.GetComponent<Collider>().enabled = true;
			GetComponent<AudioSource>().PlayOneShot(PistonUp_Audio);
		}
	}
	
	/// <summary>
	/// Only Trigger is switched off and EnemyTrigger is left as is. The next steam pause in
	/// ChangeMove or ChangeMoveUTD turns Trigger back on.
	/// </summary>
	public void  TriggerOff (){
		Trigger.GetComponent<Collider>().enabled = false;
	}

}
