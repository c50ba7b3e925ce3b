/*
 * Drives a ball that shows an alarm effect, then rolls in along x under a steady force and is
 * destroyed once it passes Max_X_Fade. The collider and Update's forces stay off until Start has
 * shown the alarm and waited. Touching the Player always breaks it; "Tir" hits first use up Health
 * and then break it. Breaking runs as a coroutine that grows the sprite for eight unpaused frames
 * before destroying it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyBall : MonoBehaviour
{
	public tk2dAnimatedSprite animSprite;
	public float FirstWait = 1.0f;
	public float Max_X_Fade = -9.0f;
	public int Force = -20;
    public int Health = 1;
    public bool LeftToRight;
	public int FirstForce = -2000;
    public AudioClip Contact_Audio;
    public AudioClip Drop_Audio;
    public AudioClip Brack_Audio;
	public Vector3 AlarmPos;
	public GameObject AlarmEffect;
	private bool Signal;
	private Rigidbody Body;
	
    public IEnumerator Start()
    {
        Signal = false;
        GetComponent<Collider>().enabled = false;
        Body = GetComponent<Rigidbody>();
        yield return new WaitForSeconds(FirstWait);
		if(LeftToRight == true)
		{
			Quaternion Dir = transform.rotation;
			// The alarm is turned 180 degrees about y when the ball comes from the left, so it
			// faces the other way.
			Dir = Dir*Quaternion.Euler(0, -180, 0);
			Instantiate(AlarmEffect, AlarmPos, Dir);
		}
		else
			Instantiate(AlarmEffect, AlarmPos, transform.rotation);
		yield return new WaitForSeconds(1.5f);
        GetComponent<Collider>().enabled = true;
		Signal = true;
        Body.AddForce(FirstForce,0,0);
        GetComponent<AudioSource>().PlayOneShot(Drop_Audio);
		animSprite.Play("EB_Idle");
    }
    public void Update()
    {
        if(Time.timeScale == 0)        return;
        
        // Both branches apply the same force, so the direction of travel comes from the sign of
        // Force and FirstForce; LeftToRight only picks which side of Max_X_Fade removes the ball.
        if(Signal)
		if(LeftToRight == true)
		{
			if(transform.position.x > Max_X_Fade)
				Destroy(gameObject);
			
			// The force is scaled by frame time; at 0.02 s per frame with Force -20 this is (-12,
			// -100, 0).
			Body.AddForce((Force * Time.deltaTime) * 30, (-100 * Time.deltaTime) * 50, 0);
		}
		else
		{
			if(transform.position.x < Max_X_Fade)
				Destroy(gameObject);
			
			Body.AddForce((Force * Time.deltaTime) * 30, (-100 * Time.deltaTime) * 50, 0);
		}
    }
    public IEnumerator OnTriggerEnter(Collider other)
    {
		if(other.gameObject.tag == "Player")
		{
			animSprite.Play("EB_Die");
			Body.isKinematic = true;
			GetComponent<Collider>().enabled = false;
			GetComponent<AudioSource>().PlayOneShot(Brack_Audio);
			
			for(int i = 8; i > 0; i--)
			{
				// A pause at timeScale 0 stops the growth without counting toward the eight steps,
				// so the scale always rises by 0.4 in total.
				while(Time.timeScale == 0)
					yield return null;
				
				transform.localScale += new Vector3(0.05f, 0.05f, 0);
				yield return null;
			}
			Destroy(gameObject);
		}
		
		if(other.gameObject.tag == "Tir")
		{
			// With Health 1 a ball takes two shots: the first drops it to 0 and plays the damage
			// animation, and the second breaks it.
			if(Health > 0)
			{
				Health --;
				animSprite.Play("EB_Damage");
				for(int i = 8; i > 0; i--)
					yield return null;
				animSprite.Play("EB_Idle");
			}
			else
			{
				animSprite.Play("EB_Die");
				Body.isKinematic = true;
				GetComponent<Collider>().enabled = false;
				GetComponent<AudioSource>().PlayOneShot(Brack_Audio);
				
				for(int i = 8; i > 0; i--)
				{
					while(Time.timeScale == 0)
						yield return null;
					
					transform.localScale += new Vector3(0.05f, 0.05f, 0);
					yield return null;
				}
				Destroy(gameObject);
			}
		}		
    }
    public void OnCollisionEnter (Collision collision)
    {
        // This sound plays on every collision, whatever the other object is.
        GetComponent<AudioSource>().PlayOneShot(Contact_Audio);
    }
    public void Awake()
    {
        animSprite = GetComponent<tk2dAnimatedSprite>();
    }
}
