/*
 * Loops the GorzAnim clip at AnimSpeed and plays GorzSnd twice per cycle, timed by the clip's
 * playback time. Start also builds qStart and qEnd as rotations of plus and minus angle about the
 * Z axis.
 */
using UnityEngine;

[System.Serializable]
public class Gorz : MonoBehaviour
{
	public float angle = 60;
	public float speed = 2.6f;
	public float Factor = 0.5f;
	public float AnimSpeed = 1;
	public Quaternion qStart ;
	public Quaternion qEnd ;
	public AudioClip GorzSnd ;
	private float LoopTime;
	private bool GVoice1 ;
	private bool GVoice2 ;
	public virtual void  Start (){
		qStart = Quaternion.AngleAxis( angle, Vector3.forward);
		qEnd = Quaternion.AngleAxis( -angle, Vector3.forward);
		this.GetComponent<Animation>()["GorzAnim"].speed = AnimSpeed ;
		this.GetComponent<Animation>().Play( "GorzAnim");
		LoopTime = Time.time + this.GetComponent<Animation>()["GorzAnim"].time/2;
	}

	public virtual void  Update (){
		if (!this.GetComponent<Animation>().IsPlaying( "GorzAnim" )) 
		{
			this.GetComponent<Animation>().Play( "GorzAnim" );
		}
		// Each flag lets its sound fire once per cycle, as time passes 0.7 and then 2.2. Both
		// flags reset below 0.3, when the clip starts over.
		if (this.GetComponent<Animation>()["GorzAnim"].time > 0.7f) 
		{
			if (!GVoice1) 
			{
				this.GetComponent<AudioSource>().PlayOneShot( GorzSnd );
				GVoice1 = true ;
			}
		}
		if (this.GetComponent<Animation>()["GorzAnim"].time > 2.2f) 
		{
			if (!GVoice2) 
			{
				this.GetComponent<AudioSource>().PlayOneShot( GorzSnd );
				GVoice2 = true ;
			}
		}
		if (this.GetComponent<Animation>()["GorzAnim"].time < 0.3f) 
		{
			GVoice1 = false ;
			GVoice2 = false ;
		}
	}
}
