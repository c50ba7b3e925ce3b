/*
 * Makes an ice floe tip toward a player standing on it. If the player stays near its edge, it
 * makes a splash and then spawns a Shark. PlayerTuch comes from PlayerGranded, which
 * IceRockTrigger sends. OutOfRange latches once the player drops below the rock and then blocks
 * both effects. BrokeTime counts about 60 per second and drives the splash and shark steps.
 */
using UnityEngine;

[System.Serializable]
public class IceRock : MonoBehaviour
{
	private GameObject _Player;
	private bool Aria ;
	private float BrokeTime;
	private bool OutOfRange ;
	private bool Splash_Show ;
	private bool Broke ;
	public float BrokeDistance = 4;
	public float RotationDestanc = 2;
	public float AngleFactor = -2.5f;
	public GameObject Graphic ;
	public GameObject Splash_Fx ;
	public Transform Splash_Right ;
	public Transform Splash_Left ;
	public GameObject Sprit ;
	public bool PlayerTuch ;
	public AudioClip IceRock_Audio ;
	public AudioClip IceRockFall_Audio ;
	public GameObject Shark ;
	public Transform SharkPlaceLeft;
	public Transform SharkPlaceRight ;
	public virtual void  Start (){
		_Player = GameObject.Find( "Player");
	}

	public virtual void  PlayerGranded ( bool Tuch  ){
		PlayerTuch = Tuch;
	}

	public virtual void  Update (){
		if (_Player.transform.position.y < this.transform.position.y) 
		{
			OutOfRange = true;
		}
		if ((_Player.transform.position.x > this.transform.position.x + RotationDestanc || _Player.transform.position.x < this.transform.position.x - RotationDestanc) && !OutOfRange && PlayerTuch) 
		{
			// Tilt scales with horizontal offset: a player 3 units to the right with AngleFactor
			// -2.5 gives a target of -7.5 degrees.
			var targetAngle = (_Player.transform.position.x - this.transform.position.x) * AngleFactor;
			var angles = this.transform.localEulerAngles;
			angles.z = Mathf.LerpAngle( this.transform.localEulerAngles.z, targetAngle, Time.deltaTime * 2 );
			this.transform.localEulerAngles = angles;
			Aria = true;
		}
		else 
		{
			// Aria marks that the previous frame was tilting, so the sprite animation and sound
			// play once, on the frame the floe starts to level.
			if (Aria) 
			{
				Sprit.GetComponent<Animation>().Play( Sprit.GetComponent<Animation>().clip.name );
				this.GetComponent<AudioSource>().PlayOneShot( IceRock_Audio );
			}
			this.transform.rotation = Quaternion.Slerp( this.transform.rotation, Quaternion.Euler( new Vector3(0,0,0) ), 3 * Time.deltaTime );
			Aria = false ;
		}
		// localEulerAngles.z reads 0 to 360, so these two checks clamp the tilt to ±12 degrees: 30
		// becomes 12 and 320 becomes 348.
		if (this.transform.localEulerAngles.z > 12) 
		{
			if (this.transform.localEulerAngles.z < 50) 
			{
				var angles = this.transform.localEulerAngles;
				angles.z = 12;
				this.transform.localEulerAngles = angles;
			}
		}
		if (this.transform.localEulerAngles.z < 348) 
		{
			if (this.transform.localEulerAngles.z > 300) 
			{
				var angles = this.transform.localEulerAngles;
				angles.z = 348;
				this.transform.localEulerAngles = angles;
			}
		}
		// A zero timeScale falls through to the else branch, so pausing resets the counter and the
		// splash flag unless Broke is set.
		if (Mathf.Abs(this.transform.position.x - _Player.transform.position.x) > BrokeDistance && !OutOfRange && PlayerTuch && Time.timeScale != 0) 
		{
			BrokeTime += 1 * Time.deltaTime * 60;
			if (!Splash_Show) 
			{
				if (BrokeTime > 20) 
				{
					if (_Player.transform.position.x > this.transform.position.x) 
					{
						Instantiate( Splash_Fx, Splash_Right.transform.position, Quaternion.identity );
					}
					else 
					{
						Instantiate( Splash_Fx, Splash_Left.transform.position, Quaternion.identity );
					}
					this.GetComponent<AudioSource>().PlayOneShot( IceRockFall_Audio );
					Splash_Show = true ;
				}
			}
		}
		else 
		{
			if (!Broke) 
			{
				BrokeTime = 0;
				Splash_Show = false ;
			}
		}
		if (BrokeTime > 100) 
		{
			if (!Player.PlayerDisable) 
			{
				// The negative reset means the next shark needs 220 more counts, about 3.7 s,
				// rather than 100. The splash does not repeat, since Splash_Show stays set.
				BrokeTime = -120;
				if (_Player.transform.position.x > this.transform.position.x) 
				{
					Instantiate( this.Shark, SharkPlaceRight.transform.position, Quaternion.identity );
				}
				else 
				{
					Instantiate( this.Shark, SharkPlaceLeft.transform.position, Quaternion.Euler(0, 180, 0) );
				}
			}
		}
	}
}
