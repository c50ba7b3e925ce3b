/*
 * Plays sound clips through two AudioSources on the same object and spawns effect prefabs at
 * positions given by callers. Coin and enemy-death sounds go through audio1 and are dropped, not
 * queued, while audio1 is still playing, which stops them from piling up. Every other clip uses
 * PlayOneShot on audio2, so those can overlap freely. Each effect method instantiates its prefab
 * with identity rotation.
 */
using System;
using UnityEngine;
	


[Serializable]
public class SoundPlayer : MonoBehaviour 
{
	public AudioClip Bonus_Audio;
	public AudioClip Coin_Audio;
    public AudioClip Enemy1Die1_Audio;
    public AudioClip Enemy1Die2_Audio;
    public AudioClip Enemy1Die3_Audio;
	public AudioClip EnemyDieBig_Snd;
    public AudioClip Enemy1Grunded_Audio;
    public AudioClip Enemy1Grunded2_Audio;
	public AudioClip BonusTurbo_Audio;
	public AudioClip BonusTime_Audio;
	public AudioClip BonusFire_Audio;

	public AudioClip ToofShootSnd;
	public AudioClip RocketShootSnd;
	public AudioClip EnemyBoombExploadSnd;
	public AudioClip EnemyFootSnd;


	public GameObject GetItemBonucFx;
	public GameObject GetItemCoinFx;
	public GameObject _EnemyGrundedFX;
	public GameObject CircleEffect;
	public GameObject JaragheFx;
	private AudioSource audio1;
	private AudioSource audio2;

	public virtual void  Start ()
	{
		// At least two AudioSources are required. They are taken in component order, so the first
		// one becomes audio1.
		var sources = GetComponents( typeof(AudioSource));
		audio1=sources[0] as AudioSource;
		audio2=sources[1] as AudioSource;
	}

	public virtual void  BonusSnd ()
	{
		audio2.PlayOneShot(Bonus_Audio);
	}

	public virtual void  CoinSnd ()
	{
		// If audio1 is already playing, the coin sound is skipped.
		if (!audio1.isPlaying)
		{
			audio1.PlayOneShot(Coin_Audio);
		}	
	}

	public virtual void  TurboSnd ()
	{
		audio2.PlayOneShot(BonusTurbo_Audio);
	}

	public virtual void  TimeSnd ()
	{
		audio2.PlayOneShot(BonusTime_Audio);
	}

	public virtual void  FireSnd ()
	{
		audio2.PlayOneShot(BonusFire_Audio);
	}

	public virtual void  Enemy1DieSnd ()
	{
		if (!audio1.isPlaying)
		{
			// The integer range 0..2 picks one of the three death clips with equal chance.
			var choice = UnityEngine.Random.Range(0,3);
			switch (choice)
			{
				case 0:
					audio1.PlayOneShot(Enemy1Die1_Audio);
					break;
				
				case 1:
					audio1.PlayOneShot(Enemy1Die2_Audio);
					break;
				
				case 2:
					audio1.PlayOneShot(Enemy1Die3_Audio);
					break;
				
				default:
					break;
			}
		}
	}

	public virtual void  EnemyDieBigSnd ()
	{
		audio2.PlayOneShot(EnemyDieBig_Snd);
	}

	public virtual void  Enemy1GrundedSnd ()
	{
		audio2.PlayOneShot(Enemy1Grunded_Audio);
	}

	public virtual void  Enemy1GrundedSnd2 ()
	{
		audio2.PlayOneShot(Enemy1Grunded2_Audio);
	}

	public virtual void  Enemy1ToofShoot ()
	{
		audio2.PlayOneShot(ToofShootSnd);
	}

	public virtual void  Enemy1RocketShoot ()
	{
		audio2.PlayOneShot(RocketShootSnd);
	}

	public virtual void  EnemyBoombExpload ()
	{
		audio2.PlayOneShot(EnemyBoombExploadSnd);
	}

	public virtual void  EnemyFoot ()
	{
		audio2.PlayOneShot(EnemyFootSnd);
	}

	public virtual void  GetItemBFX (Vector3 Pos)
	{
		Instantiate(GetItemBonucFx,Pos,Quaternion.identity);
	}

	public virtual void  GetItemCFX (Vector3 Pos)
	{
		Instantiate(GetItemCoinFx,Pos,Quaternion.identity);
	}

	public virtual void  EnemyGrundedFX (Vector3 Pos)
	{
		// Spawned half a unit above Pos.
		Instantiate(_EnemyGrundedFX,new Vector3(Pos.x,Pos.y+0.5f,Pos.z),Quaternion.identity);
	}

	public virtual void EnemyGrundedFXBig(Vector3 Pos)
	{
        var effect = (GameObject)(Instantiate(_EnemyGrundedFX, new Vector3(Pos.x, Pos.y + 0.5f, Pos.z), Quaternion.identity));
		// The effect ends up 1.5 above Pos; for example, Pos (2,3,0) gives (2,4.5,0).
		Vector3 newPos = effect.transform.position;
		newPos.y += 1;
		effect.transform.position =newPos;
		// Fixes both the minimum and maximum emitter size at 10, while the renderer caps each
		// particle's screen size at 0.5.
		effect.GetComponent<ParticleEmitter>().minSize = 10;
		effect.GetComponent<ParticleEmitter>().maxSize = 10;
		effect.GetComponent<ParticleRenderer>().maxParticleSize =0.5f;

	}

	public virtual void  CircleFx (Vector3 Pos)
	{
		Instantiate(CircleEffect,Pos,Quaternion.identity);
	}

	public virtual void  Jaraghe (Vector3 Pos)
	{
		Instantiate(JaragheFx,Pos,Quaternion.identity);
	}
}
