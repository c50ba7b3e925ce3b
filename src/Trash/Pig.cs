/*
 * Moves a running pig along x with a CharacterController and destroys it once it passes
 * Max_X_Fade. Start keeps it inert for FirstWait plus 0.6 seconds while an alarm effect shows,
 * then enables collisions and a looping run sound. Update moves it in the LeftToRight direction,
 * can turn it once at GoBackPos, and switches to a slow idle mode inside a Ghaltak trigger, where
 * Pelk and Khande play random idle animations. Run, Sur and Stand restart an animation only when
 * State changes.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable ()]
public class Pig : MonoBehaviour {
	
	
	public tk2dAnimatedSprite animSprite;
	
	
	public float FirstWait = 1;
	
	public float Speed = 1;
	public float GhaltakSpeed = 1;
	
	
	public bool LeftToRight;
	public float Max_X_Fade;

	
	public bool Static;
	
	
	
	public AudioClip Run_Audio;
	
	
	public bool GoBack;
	public float GoBackPos;
	
	private CharacterController controller;
	
	
	private bool Signal;
	
	private String State = "null";
	
	
	private float PelkTime;
	
	
	private bool PigSur;
	
	
	public Vector3 AlarmPos;
	public GameObject AlarmEffect;
	
	
	public virtual IEnumerator Start (){
	
		controller = GetComponent<CharacterController>();
	
		Signal = false;
		controller.detectCollisions = false;
		
		
		GetComponent<Collider>().enabled = false;
		
		
		GetComponent<AudioSource>().clip = Run_Audio;
		
		yield return new WaitForSeconds(FirstWait);
		
		
		if (LeftToRight){
	
		Quaternion Dir = transform.rotation;		
		// For left-to-right runs the alarm is turned 180 degrees about y.
		Dir = Dir * Quaternion.Euler(0, -180, 0);
		
		Instantiate(AlarmEffect, AlarmPos, Dir);	
		}
		else{
			
		Quaternion Dir = transform.rotation;		
		// This writes the raw quaternion y component, not an Euler angle.
		Dir.y = 0;
		
		Instantiate(AlarmEffect, AlarmPos, Dir);		
		}
		
		yield return new WaitForSeconds(0.6F);
		
		
		controller.detectCollisions = true;				
		
		
		
		GetComponent<Collider>().enabled = true;
		
		
		Signal = true;	
		
		GetComponent<AudioSource>().loop = true;
		GetComponent<AudioSource>().Play();
		
	}
	
	
	public virtual void Update(){
		
		// A zero time scale mutes the sound and skips all movement.
		if (Time.timeScale == 0){
			GetComponent<AudioSource>().volume = 0;
		}
		else{
		
			
			if (PigSur)
				GetComponent<AudioSource>().volume = 0;
		
		
		if (Signal){
			
			if (LeftToRight){
			
				if (transform.position.x > Max_X_Fade)
					Destroy(gameObject);
				
				if (GoBack){
					if (transform.position.x > GoBackPos){
						
						LeftToRight = false;
						Vector3 Dir = transform.eulerAngles;
						Dir.y = 180;						
						transform.eulerAngles = Dir;
						
						// Negating the fade bound moves it to the other side for the return trip;
						// for example, 20 becomes -20, which the right-to-left branch checks with
						// x below Max_X_Fade. Clearing GoBack makes the turn happen only once.
						Max_X_Fade = Max_X_Fade * -1;
						GoBack = false;
					}				
				}
			
			
			if (!Static){				
				// The constant -10 on y keeps the controller pressed down, and both terms are
				// scaled by deltaTime.
				controller.Move(new Vector3(Speed, -10, 0) * Time.deltaTime);				
				
				
				// While the pig runs, the volume rises by 0.05 per frame, so it goes from 0 to 1
				// in 20 frames.
				if (GetComponent<AudioSource>().volume < 1)
					GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume + 0.05F;
				
				
				if (PigSur)
					Sur();
				else
					Run();			
			}
			
			else{
				
				// In Ghaltak mode the pig moves by -GhaltakSpeed whichever way it faces, and its
				// volume fades by 0.05 per frame.
				controller.Move(new Vector3(-GhaltakSpeed, -10, 0) * Time.deltaTime);
				
				
				if (GetComponent<AudioSource>().volume > 0)
					GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume - 0.05F;
				
				
				
				// Pelk and Khande hold State until their animation ends, so no new idle pick
				// starts in the meantime.
				if (State != "pelk" && State != "khande"){
					
					
						if (Time.time <= PelkTime){
							Stand();	
						}
						else{
						
							// The integer Range excludes its upper bound, so Rand is 0 or 1 with
							// equal chance.
							int Rand = UnityEngine.Random.Range(0,2);
							
							
							if (Rand == 0){
								StartCoroutine(Pelk());
							}
							else{
								StartCoroutine(Khande());
							}
						}
				}				
			}
		
		}
		else{
				// This mirrors the left-to-right branch: the pig is destroyed when x drops below
				// Max_X_Fade, and it turns when x drops below GoBackPos.
				if (transform.position.x < Max_X_Fade)
					Destroy(gameObject);
				
				if (GoBack){
					if (transform.position.x < GoBackPos){
						
						LeftToRight = true;
						Vector3 Dir = transform.eulerAngles;
						Dir.y = 0;						
						transform.eulerAngles = Dir;
						
						Max_X_Fade = Max_X_Fade * -1;		
						GoBack = false;
					}				
				}
			
			
			
				
				
				
			
			if (!Static){				
				controller.Move(new Vector3(-Speed, -10, 0) * Time.deltaTime);				
				
				
				if (GetComponent<AudioSource>().volume < 1)
					GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume + 0.05F;			
				
				
				if (PigSur)
					Sur();
				else
					Run();
			}
			
			else{
				
				controller.Move(new Vector3(-GhaltakSpeed, -10, 0) * Time.deltaTime);
				
				
				
				if (GetComponent<AudioSource>().volume > 0)
					GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume - 0.05F;
				
				
				
				

				if (State != "pelk" && State != "khande"){
					
					
						if (Time.time <= PelkTime){
							Stand();	
						}
						else{
						
						
							int Rand = UnityEngine.Random.Range(0,2);
							
							
							if (Rand == 0){
								StartCoroutine(Pelk());
							}
							else{
								StartCoroutine(Khande());
							}
						}						
				}
				
			}
		}			
		}
		}
	}
	
	
	public virtual void Run(){	
		
		if (State == "run")
			return;
			
		State = "run";	
		
		
		animSprite.Play("Pig_Run");		

	}
	
	
	public virtual void Sur(){	
		
		if (State == "sur")
			return;
			
		State = "sur";	
		
		
		animSprite.Play("Pig_Soor");
		
	}
	
	
	
	public virtual void Stand(){	
		
		if (State == "stand")
			return;
			
		State = "stand";	
		
		
		animSprite.Play("Pig_Stand");		
		
	}
	

	
	
	public virtual IEnumerator Pelk(){	
		
		State = "pelk";	

		animSprite.Play("Pig_SPelk");
		
		while (animSprite.isPlaying())
			yield return null;			

		
		// Sets the next idle pick 1 to 3 seconds ahead, and until then Update holds Stand.
		PelkTime = Time.time + 1 + UnityEngine.Random.Range(0,2F);		
		
		Stand();	
		
		yield break;
	}
	
	
	public virtual IEnumerator Khande(){	
		
		State = "khande";
		
		animSprite.Play("Pig_KPelk");
		
		while (animSprite.isPlaying())
			yield return null;			
		
		PelkTime = Time.time + 1 + UnityEngine.Random.Range(0,2F);		
		
		Stand();
		
		yield break;
	}
	
	
	
	
	
	public virtual void OnTriggerStay(Collider other) {	
		// Ghaltak mode lasts while the pig stays inside such a trigger, and OnTriggerExit clears
		// it.
		if (other.gameObject.tag == "Ghaltak"){
			Static = true;
		}		
	}
	
	public virtual void OnTriggerEnter(Collider other) {	
		// PigSur switches the running animation to Pig_Soor and mutes the sound until the pig
		// leaves the PigZoon.
		if (other.gameObject.tag == "PigZoon"){
			PigSur = true;
		}		
	}
	
	
	public virtual void OnTriggerExit(Collider other) {	
		if (other.gameObject.tag == "Ghaltak"){
			Static = false;
		}
		
		if (other.gameObject.tag == "PigZoon"){
			PigSur = false;
		}
	}
	
	
	
	public virtual void Awake (){
		animSprite = GetComponent<tk2dAnimatedSprite>();		
	}
}
