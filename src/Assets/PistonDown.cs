using UnityEngine;
using System.Collections;

//Piston in the up object falls down if the player goes into the trigger
[System.Serializable]
public class PistonDown : MonoBehaviour {
		
	//Piston settings
	public float Speed = 7f;
	public float MinY;
	public float MaxY;
	public float UpDownSpeed = 12f;
	
	//delay before the piston starts to move
	public float Wait = 1f;
	public float WaitDown = 2f;
	
	//the trigger game object
	public Transform Trigger;
	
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
	public Transform[] SmokePlace;

	void Start (){
		GetComponent<AudioSource>().PlayOneShot(PistonDown_Audio);
		FakeSpeed = 0;
		velocity.x = 0;
		velocity.y = 0;
		velocity.z = 0;
	}
	
	/// <summary>
	/// Signal drives a cycle. 0 and 1 each run SmoothDamp toward one end. 10 and 11 match no
	/// movement branch, so the piston holds still until a coroutine sets 0 or 1 again. Each arrival
	/// check also tests for 0 or 1, so it fires only once per arrival.
	/// </summary>
	void Update (){
		//if the piston goes from up to down
		if(!UpToDown){
			
			//if the piston arrived to the bottom
			if(transform.position.y < (MinY + 0.1f) && Signal == 0){
				//play contact sound
				GetComponent<AudioSource>().PlayOneShot(PistonContact_Audio);
				//wait signal
				Signal = 11;
				// Signal must be set before this call because the coroutine runs up to its first
				// yield at once and picks its branch from Signal.
				StartCoroutine(ChangeMove());
				//ban moving 
				Trigger.GetComponent<Collider>().enabled = false;
				//piston go up movement is up
				FakeSpeed = UpDownSpeed;
			}
			
			//if the piston arrived to the top
			if(transform.position.y > (MaxY - 0.1f) && Signal == 1){
				Signal = 10;
				StartCoroutine(ChangeMove());
				//piston go down movement is down
				FakeSpeed = Speed;
			}
			
			if(Signal == 0){
				if (FakeSpeed > 0.5f)
					FakeSpeed -= 0.35f;
				// SmoothDamp only approaches MinY, which is why the arrival checks use a 0.1
				// margin. The smooth time is FakeSpeed/10. From UpDownSpeed 12, 33 frames of -0.35
				// leave 0.45, a 0.045 s smooth time. The steps are per frame, so this ramp depends
				// on frame rate.
				float newY = Mathf.SmoothDamp (transform.position.y, MinY,  ref velocity.y, FakeSpeed/10);
				Vector3 temp = transform.position;
				temp.y = newY;
				transform.position = temp;
			}
			
			if(Signal == 1){
				if (FakeSpeed > 2)
					FakeSpeed -= 0.25f;
				// This leg keeps its velocity in the x component, so it never shares one with the
				// leg toward MinY. From Speed 7, 20 frames of -0.25 reach 2, a 0.2 s smooth time.
				// FakeSpeed starts at 0, which SmoothDamp clamps to a tiny minimum, so the first
				// leg jumps almost at once.
				float newY = Mathf.SmoothDamp (transform.position.y, MaxY,  ref velocity.x, FakeSpeed/10);
				Vector3 temp = transform.position;
				temp.y = newY;
				transform.position = temp;
			}
			
		}

		else{
			
			//if the piston arrived to the bottom
			if(transform.position.y < (MinY + 0.1f) && Signal == 1){
				//play contact sound
				GetComponent<AudioSource>().PlayOneShot(PistonContact_Audio);
				//wait signal
				Signal = 11;
				StartCoroutine(ChangeMoveUTD());
				//ban moving 
				Trigger.GetComponent<Collider>().enabled = false;
				//piston go up movement is up
				FakeSpeed = UpDownSpeed;
			}
			
			//if the piston arrived to the top
			if(transform.position.y > (MaxY - 0.1f) && Signal == 0){
				Signal = 10;
				StartCoroutine(ChangeMoveUTD());
				//piston go down movement is down
				FakeSpeed = Speed;
			}
			
			if(Signal == 1){
				if (FakeSpeed > 0.5f)
					FakeSpeed -= 0.35f;
				float newY = Mathf.SmoothDamp (transform.position.y, MinY,  ref velocity.y, FakeSpeed/10);
				Vector3 temp = transform.position;
				temp.y = newY;
				transform.position = temp;
			}
			
			if(Signal == 0){
				if (FakeSpeed > 2)
					FakeSpeed -= 0.25f;
				float newY = Mathf.SmoothDamp (transform.position.y, MaxY,  ref velocity.x, FakeSpeed/10);
				Vector3 temp = transform.position;
				temp.y = newY;
				transform.position = temp;
			}
		}
	}
	
	IEnumerator ChangeMove (){
		if(Signal == 10){
			// With Wait 1 this pauses 0.5 s, then 0.7 s more after the smoke, giving 1.2 s in
			// total.
			yield return new WaitForSeconds(Wait - 0.5f);
			GetComponent<AudioSource>().PlayOneShot(PistonSteam_Audio);
			// SmokePlace needs at least two entries.
			Instantiate(Smoke, SmokePlace[0].position, SmokePlace[0].rotation);
			Instantiate(Smoke, SmokePlace[1].position, SmokePlace[1].rotation);
			yield return new WaitForSeconds(0.7f);
			//move piston up
			Signal = 0;
			//allow moving
			Trigger.GetComponent<Collider>().enabled = true;
			GetComponent<AudioSource>().PlayOneShot(PistonUp_Audio);
		}
		else{
			//impact effect
			yield return new WaitForSeconds(0.03f);
			// Two 0.05 steps up and two down net to zero, so the piston ends where it landed.
			// Nothing else moves it while Signal is 11.
			Vector3 pos = transform.position;
			pos.y += 0.05f;
			transform.position = pos;
			yield return new WaitForSeconds(0.02f);
			pos = transform.position;
			pos.y += 0.05f;
			transform.position = pos;
			yield return new WaitForSeconds(0.03f);
			pos = transform.position;
			pos.y -= 0.05f;
			transform.position = pos;
			yield return new WaitForSeconds(0.02f);
			pos = transform.position;
			pos.y -= 0.05f;
			transform.position = pos;
			//wait the delay time
			yield return new WaitForSeconds(WaitDown);
			//move piston down
			Signal = 1;
			GetComponent<AudioSource>().PlayOneShot(PistonDown_Audio);
		}
	}

	/// <summary>
	/// This uses the same timing as ChangeMove, with the target states swapped to match the
	/// UpToDown mapping.
	/// </summary>
	IEnumerator ChangeMoveUTD (){
		if(Signal == 10){
			yield return new WaitForSeconds(Wait - 0.5f);
			GetComponent<AudioSource>().PlayOneShot(PistonSteam_Audio);
			Instantiate(Smoke, SmokePlace[0].position, SmokePlace[0].rotation);
			Instantiate(Smoke, SmokePlace[1].position, SmokePlace[1].rotation);
			yield return new WaitForSeconds(0.7f);
			//move piston down
			Signal = 1;
			//allow moving
			Trigger.GetComponent<Collider>().enabled = true;
			GetComponent<AudioSource>().PlayOneShot(PistonUp_Audio);
			
		}
		else{
			//impact effect
			yield return new WaitForSeconds(0.03f);
			Vector3 pos = transform.position;
			pos.y += 0.05f;
			transform.position = pos;
			yield return new WaitForSeconds(0.02f);
			pos = transform.position;
			pos.y += 0.05f;
			transform.position = pos;
			yield return new WaitForSeconds(0.03f);
			pos = transform.position;
			pos.y -= 0.05f;
			transform.position = pos;
			yield return new WaitForSeconds(0.02f);
			pos = transform.position;
			pos.y -= 0.05f;
			transform.position = pos;
			//wait the delay time
			yield return new WaitForSeconds(WaitDown);
			//move piston up
			Signal = 0;
			GetComponent<AudioSource>().PlayOneShot(PistonDown_Audio);
		}
	}

}
