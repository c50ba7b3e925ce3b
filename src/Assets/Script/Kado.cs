/*
 * Throws an object that, after FirstWait, shows AlarmEffect at AlarmPos, flipped about y for
 * LeftToRight. About 0.6 s later it enables its collider and gets a FirstForce, Gravity push.
 * Update then applies Force and Gravity, scaled by frame time, until x passes Max_X_Fade. A Player
 * or SnowDam trigger plays H_Die, grows the sprite and removes the object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Kado : MonoBehaviour
{
	
	public tk2dAnimatedSprite animSprite;
	//---------------------------------------------
	public float FirstWait = 1;
	public float Max_X_Fade;
	public int Force = -20;
	public bool LeftToRight;
	public int FirstForce = 1000;	
	public int Gravity = -100;	
	public AudioClip Contact_Audio;
	public AudioClip Drop_Audio;	
	public AudioClip Brack_Audio;
	/// <summary>
	/// Set once the object is launched and cleared on the first break, so a second trigger cannot
	/// restart the death sequence.
	/// </summary>
	bool Signal;
	public Vector3 AlarmPos;
	public GameObject AlarmEffect;
	
	
	//---------------------------------------------
	
	public IEnumerator Start()
	{
		Signal =false;
		GetComponent<Collider>().enabled = false;
		yield return new WaitForSeconds(FirstWait);
		if(LeftToRight == true)
		{
			Quaternion Dir = transform.rotation;
			Dir *= Quaternion.Euler(0, -180, 0);
			Instantiate(AlarmEffect,AlarmPos, Dir);			
		}
		else
		{
			Instantiate(AlarmEffect,AlarmPos,transform.rotation);		
		}
		
		yield return new WaitForSeconds(0.6f);	
		GetComponent<Collider>().enabled = true;
		Signal=true;
		GetComponent<Rigidbody>().AddForce(FirstForce,Gravity,0);
		GetComponent<AudioSource>().PlayOneShot(Drop_Audio);
	}
	
	public void Update()
	{
		if(Time.timeScale == 0)
		return;
		
		if(Signal == true)
				if(LeftToRight == true)
				{
					if(transform.position.x > Max_X_Fade) Destroy(gameObject);
						// The default Gravity of -100 at 0.02 s per frame gives -100 on y per
						// frame, the same figure as the launch push.
						GetComponent<Rigidbody>().AddForce(Force*Time.deltaTime*30,Gravity*Time.deltaTime*50,0);
				}
				else
				{
					if(transform.position.x < Max_X_Fade) Destroy(gameObject);
						GetComponent<Rigidbody>().AddForce(Force*Time.deltaTime*30,Gravity*Time.deltaTime*50,0);
				}
	}
	
	public IEnumerator OnTriggerEnter(Collider other)
	{	
		if(other.gameObject.tag == "Player" || other.gameObject.tag == "SnowDam") 
		if(Signal == true)
		{
			Signal = false;
			animSprite.Play("H_Die");
			GetComponent<Rigidbody>().isKinematic = true;
			GetComponent<Collider>().enabled = false;	
			GetComponent<AudioSource>().PlayOneShot(Brack_Audio);
			while(animSprite.isPlaying())
			{
				while(Time.timeScale == 0)
				yield return null;			
				transform.localScale = transform.localScale + new Vector3(0.05f,0.05f,0);
				yield return null;
			}
			Destroy(gameObject);
		}
	}
	
	public void OnCollisionEnter(Collision collision)
	{	
		if(collision.gameObject.tag != "Player")
		if( GetComponent<Rigidbody>().velocity.y > 1 )
			GetComponent<AudioSource>().PlayOneShot(Contact_Audio);
	}	
	
	public void Awake()
	{
		animSprite = GetComponent<tk2dAnimatedSprite>();
	}
	
}
