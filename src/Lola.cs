/*
 * Runs a sliding gate. Open pulls it out to MovePosition, holds for OpenWait and returns, spinning
 * CharkhDande as it moves; EndOpen pulls it out for good. Update starts Open each OpenTimeRate
 * period, and starts EndOpen once GameControler.Enemys falls below 23 with GeneratFinal set.
 * Signal marks a slide in progress and blocks new ones, and End marks the final opening. While
 * idle the trigger draws balloons toward Point, and while GoDown is set it pushes every rigidbody
 * inside downward.
 */
using UnityEngine;

using System.Collections;
[System.Serializable]
public class Lola : MonoBehaviour
{
	public float speed = 2.5f;
	public Vector3 Angle ;
	public int Range = 10;
	public Transform Point;
	public float DownForce = -2;
	public float OpenWait = 4;
	public AudioClip Lola_Audio ;
	public AudioClip Steam_Audio ;
	private int Balloons ;
	private bool Signal ;
	private bool GoDown ;
	private bool End ;
	public GameObject LolaGraphic ;
	public GameObject Smoke ;
	public Transform SmokePlace ;
	public Transform CharkhDande ;
	public float MovePosition ;
	private float MyPosition ;
	private float MyScale ;
	public float SmoothMove = 1.5f;
	public bool MoveScale ;
	public float MoveScaleRange = 3;
	public float OpenTimeRate = 5;
	private float OpenTime;
	public virtual void  Start (){
		MyPosition = LolaGraphic.transform.localPosition.x;
		MyScale = LolaGraphic.transform.localScale.x;
		OpenTime = Time.time + OpenTimeRate;
	}

	public virtual void  Update (){
		if (Time.time > OpenTime) 
		{
			if (!Signal) 
			{
				if (!End) 
				{
					// The next attempt waits out a full cycle: with OpenTimeRate 5 and OpenWait 4
					// it comes 11 s later. While Signal is set, OpenTime is not moved forward, so
					// this check repeats each frame until the gate is free.
					OpenTime = Time.time + OpenTimeRate + OpenWait + 2;
					StartCoroutine( Open() );
				}
			} 
		}
		if (GameControler.Enemys < 23) 
		{
			if (GameControler.GeneratFinal) 
			{
				if (!Signal) 
				{
					if (!End) { StartCoroutine( EndOpen() ); }
				}
			}
		}
	}

	public virtual void  OnTriggerEnter ( Collider other  ){
		if (other.gameObject.tag == "baloon"  ) 
		{
			// Counts the balloon colliders currently inside; Open sets it back to zero after the
			// hold.
			Balloons++;
		}
	}

	public virtual void  OnTriggerExit ( Collider other  ){
		if (other.gameObject.tag == "baloon"  ) 
		{
			Balloons--;
		}
	}

	public virtual void  OnTriggerStay ( Collider other  ){
		if (other.gameObject.tag == "baloon"  ) 
		{
			if (!Signal) 
			{
				var away = other.transform.position - Point.transform.position;
				// Force of 2 toward Point, applied on each physics step the balloon stays inside
				// while the gate is idle.
				other.GetComponent<Rigidbody>().AddForceAtPosition( -away.normalized * 2, Point.transform.position );
			}
		}
		if (GoDown) 
		{
			if (other.GetComponent<Rigidbody>()) 
			{
				other.GetComponent<Rigidbody>().AddForce( 0, DownForce, 0 );
			}
		}
	}

	public virtual IEnumerator  Open (){
		if (Signal) yield break;
		Signal = true ;
		GoDown = true ;
		if (SmokePlace != null) 
		{
			this.GetComponent<AudioSource>().PlayOneShot( Steam_Audio );
			Instantiate( Smoke, SmokePlace.position, SmokePlace.rotation );
			yield return new WaitForSeconds (1);
		}
		this.GetComponent<AudioSource>().PlayOneShot( Lola_Audio );
		// Spin starts at 300 degrees per second and drops by 4 each frame, reaching 0 after 75
		// frames.
		var RotSpeed = 300;
		while (LolaGraphic.transform.localPosition.x < MovePosition - 0.02f) 
		{
			// Ends this slide once End is set, so it does not move the graphic at the same time as
			// EndOpen.
			if (End) yield break;
			Vector3 position = LolaGraphic.transform.localPosition;
			position.x = Mathf.Lerp(LolaGraphic.transform.localPosition.x, MovePosition, SmoothMove * Time.deltaTime);
			LolaGraphic.transform.localPosition = position;
			CharkhDande.Rotate( new Vector3(0, 0, RotSpeed) * Time.deltaTime );
			if (MoveScale) 
			{
				Vector3 scale = LolaGraphic.transform.localScale;
				scale.x = Mathf.Lerp(LolaGraphic.transform.localScale.x, MoveScaleRange, SmoothMove * Time.deltaTime);
				LolaGraphic.transform.localScale = scale;
			}
			if (RotSpeed > 0) RotSpeed -= 4;
			yield return null;
		}
		// The graphic's collider stays off for the whole hold and comes back on before the return
		// slide.
		LolaGraphic.GetComponent<Collider>().enabled = false ;
		GoDown = false ;
		yield return new WaitForSeconds (OpenWait);
		Balloons = 0;
		LolaGraphic.GetComponent<Collider>().enabled = true ;
		RotSpeed = -300;
		while (LolaGraphic.transform.localPosition.x > MyPosition + 0.02f) 
		{
			if (End) yield break;
			Vector3 position = LolaGraphic.transform.localPosition;
			// Returns 1.3 times faster than it opened, and stops within 0.02 of the stored start
			// position.
			position.x = Mathf.Lerp(LolaGraphic.transform.localPosition.x, MyPosition, SmoothMove * 1.3f * Time.deltaTime);
			LolaGraphic.transform.localPosition = position;
			CharkhDande.Rotate( new Vector3(0, 0, RotSpeed) * Time.deltaTime );
			if (MoveScale) 
			{
				Vector3 scale = LolaGraphic.transform.localScale;
				scale.x = Mathf.Lerp(LolaGraphic.transform.localScale.x, MyScale, SmoothMove * Time.deltaTime);
				LolaGraphic.transform.localScale = scale;
			}
			if (RotSpeed < 0) RotSpeed += 4;
			yield return null;
		}
		Signal = false ;
	}

	public virtual IEnumerator  EndOpen (){
		if (End) yield break;
		Signal = true ;
		// End is set before the first yield, so Update cannot start a second EndOpen. Signal stays
		// set, so the gate never closes again.
		End = true ;
		GoDown = true ;
		if (SmokePlace != null) 
		{
			this.GetComponent<AudioSource>().PlayOneShot( Steam_Audio );
			Instantiate( Smoke, SmokePlace.position, SmokePlace.rotation );
			yield return new WaitForSeconds (1);
		}
		this.GetComponent<AudioSource>().PlayOneShot( Lola_Audio );
		var RotSpeed = 300;
		while (LolaGraphic.transform.localPosition.x < MovePosition - 0.02f) 
		{
			Vector3 position = LolaGraphic.transform.localPosition;
			position.x = Mathf.Lerp(LolaGraphic.transform.localPosition.x, MovePosition, SmoothMove * Time.deltaTime);
			LolaGraphic.transform.localPosition = position;
			CharkhDande.Rotate( new Vector3(0, 0, RotSpeed) * Time.deltaTime );
			if (MoveScale) 
			{
				Vector3 scale = LolaGraphic.transform.localScale;
				scale.x = Mathf.Lerp(LolaGraphic.transform.localScale.x, MoveScaleRange, SmoothMove * Time.deltaTime);
				LolaGraphic.transform.localScale = scale;
			}
			if (RotSpeed > 0) RotSpeed -= 4;
			yield return null;
		}
		GoDown = false ;
	}
}
