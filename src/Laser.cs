/*
 * Drives a laser that eases toward the player's x position and fires at random intervals. Start
 * holds Update back for FirstWait seconds. Update then schedules LaserShoot, which halts movement,
 * plays the charge animation and smoke, sizes the beam to the ground, and turns LaserTrigger on
 * for a short window. Awake fills both sprite fields from the effect objects before Start runs.
 */
using UnityEngine;

using System.Collections;
[System.Serializable]
public class Laser : MonoBehaviour
{
	public tk2dAnimatedSprite animSprite ;
	public tk2dAnimatedSprite animSprite2 ;
	public float FirstWait ;
	public GameObject LaserEffect ;
	public GameObject LaserEffectUp ;
	public Collider LaserTrigger ;
	public float SmoothFollow = 1.5f;
	public float LaserTimeRate = 3;
	private float LaserTime;
	public float DistancToGraund = 6.5f;
	public LayerMask myLayerMask;
	public GameObject Smoke ;
	public Transform[] SmokePlace ;
	public AudioClip LaserSnd ;
	public AudioClip SmokeSnd ;
	private GameObject Player ;
	private GameObject Game_Controler ;
	private bool Signal ;
	private bool Movment = true ;
	/// <summary>
	/// Starting height of LaserEffect; each shot offsets from it, so adjustments do not add up
	/// across shots.
	/// </summary>
	private float LaserEffectPos ;
	public virtual IEnumerator  Start (){
		Player = GameObject.FindWithTag( "Player" );
		LaserEffectPos = LaserEffect.transform.position.y;
		LaserTime = Time.time + 3;
		animSprite.Play( "Laser_idle" );
		LaserTrigger.enabled = false ;
		Signal = false ;
		yield return new WaitForSeconds ( FirstWait );
		Signal = true ;
	}

	public virtual void  Update (){
		if (Signal) 
		{
			if (Movment) 
			{
				var position = this.transform.position;
				position.x = Mathf.Lerp(this.transform.position.x, Player.transform.position.x, Time.deltaTime * SmoothFollow);
				this.transform.position = position;
			}
			if (Time.time > LaserTime) 
			{
				StartCoroutine(LaserShoot());
				// Random.Range with ints returns 0, 1 or 2, so with LaserTimeRate 3 the shots come
				// 3 to 5 s apart.
				LaserTime = Time.time + LaserTimeRate + Random.Range(0, 3);
			}
		}
	}

	public virtual IEnumerator  LaserShoot (){
		this.GetComponent<AudioSource>().PlayOneShot( LaserSnd );
		this.GetComponent<AudioSource>().PlayOneShot( SmokeSnd , 0.1f);
		Movment = false ;
		this.GetComponent<Animation>().Play();
		// SmokePlace needs at least two entries.
		Instantiate( Smoke, SmokePlace[0].position, SmokePlace[0].rotation );
		Instantiate( Smoke, SmokePlace[1].position, SmokePlace[1].rotation );
		yield return new WaitForSeconds ( 0.5f );
		while (this.GetComponent<Animation>().isPlaying  ) yield return null ;
		RaycastHit hit ;
		if (Physics.Raycast( this.transform.position, (-Vector3.up), out hit, 50, myLayerMask )) 
		{
			// The beam rises by the gap between the measured and the expected ground distance:
			// with DistancToGraund 6.5, a hit at 4 or at 9 both raise it by 2.5.
			var Dis = Mathf.Abs(DistancToGraund - hit.distance);
			var effectPosition = LaserEffect.transform.position;
			effectPosition.y = LaserEffectPos + Dis;
			LaserEffect.transform.position = effectPosition;
		}
		animSprite.Play( "Laser_shoot" );
		LaserEffectUp.GetComponent<Renderer>().enabled = true ;
		animSprite2.Play( "Laser_up" );
		yield return new WaitForSeconds ( 0.15f );
		// The damage trigger stays on from 0.15 s into the up animation until 0.05 s after it
		// ends.
		LaserTrigger.enabled = true ;
		while (animSprite2.isPlaying()  ) yield return null ;
		LaserEffectUp.GetComponent<Renderer>().enabled = false ;
		animSprite2.Play( "Laser_idle" );
		yield return new WaitForSeconds ( 0.05f );
		LaserTrigger.enabled = false ;
		while (animSprite.isPlaying()  ) yield return null ;
		animSprite.Play( "Laser_idle" );
		Movment = true ;
	}

	public virtual void  Awake (){
		animSprite = LaserEffect.GetComponent<tk2dAnimatedSprite>();
		animSprite2 = LaserEffectUp.GetComponent<tk2dAnimatedSprite>();
	}
}
