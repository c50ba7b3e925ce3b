/*
 * Runs a dragon cut-scene. Start looks up the "Player" object, waits FirstWait seconds, then
 * starts DragonCome. DragonCome spawns smoke, raises the dragon, plays two clips with the dialogs,
 * then keeps picking a random clip until Dialog2 sets END. Update keeps both eyes aimed at a
 * mirrored copy of the player's position.
 */
using UnityEngine;
using System.Collections;
	


[System.Serializable]
public class DragonHelp : MonoBehaviour 
{
	public float FirstWait=2;
	public GameObject FirstDialog;
	public GameObject SecondsDialog;
	public GameObject CowDialog;
	public float DialogWait=1;
	public Transform Eye1;
	public Transform Eye2;
	public float EyeDeep = 5;
	private GameObject _Player;

	public GameObject Smoke;
	public Transform[] SomkePlace;
	private bool Signal;
	private bool END;
	public virtual IEnumerator Start()
	{
		_Player=GameObject.Find("Player");
		
		// The code before this yield runs ahead of the first Update, so _Player is set before
		// Update reads it.
		yield return new WaitForSeconds (FirstWait);
		Signal=true;
		StartCoroutine_Auto(DragonCome());
		
	}

	public virtual void  Update ()
	{
		// The target is mirrored through the origin at depth EyeDeep; for example, a player at
		// (1,3) gives Eye1 the target (-4.5,-2,EyeDeep) and Eye2 the target (-1,-2,EyeDeep).
		Eye1.LookAt(new Vector3((_Player.transform.position.x + 3.5f) * (-1) , (_Player.transform.position.y - 1) * (-1) , EyeDeep));
		Eye2.LookAt(new Vector3( _Player.transform.position.x * (-1) , (_Player.transform.position.y - 1) * (-1) , EyeDeep));
	}


	public virtual IEnumerator DragonCome()
	{
		StartCoroutine_Auto(SmokeShow());

		// The rise is per frame, not per second: from y=0 it takes 44 frames and ends at about
		// 2.64, up to one step past 2.6.
		while (transform.position.y < 2.6f)
		{
			Vector3 newPos = transform.position;
			newPos.y += 0.06f;
			transform.position =newPos;
			yield return null;
		}
		yield return new WaitForSeconds (1);
		GetComponent<Animation>().Play("EJ3_Khor");
		yield return new WaitForSeconds (1);
		FirstDialog.SetActive(true);
		yield return new WaitForSeconds (0.5f);
		CowDialog.SetActive(true);
		yield return new WaitForSeconds (DialogWait);
		FirstDialog.SetActive(false);
		yield return new WaitForSeconds (1);
		CowDialog.SetActive(false);
		GetComponent<Animation>().Play("EJ3_Pelk");
		// END is only checked after each 6-second wait, so setting it stops the next pick and
		// leaves the current clip playing.
		while (!END)
		{anim();
			yield return new WaitForSeconds (6);
		}

	}

	public virtual IEnumerator SmokeShow()
	{
		// SomkePlace needs at least three entries. The puffs appear at 0, 0.1 and 0.6 seconds.
		Instantiate(Smoke,SomkePlace[0].position,SomkePlace[0].rotation);
		yield return new WaitForSeconds (0.1f);
		Instantiate(Smoke,SomkePlace[1].position,SomkePlace[1].rotation);
		yield return new WaitForSeconds (0.5f);
		Instantiate(Smoke,SomkePlace[2].position,SomkePlace[2].rotation);	
	}
	public virtual IEnumerator Dialog2()
	{
		END=true;
		// The second dialog stays up for DialogWait plus one second.
		SecondsDialog.SetActive(true);
		yield return new WaitForSeconds (DialogWait);
		yield return new WaitForSeconds (1);
		SecondsDialog.SetActive(false);
		
	}

	public virtual void  anim ()
	{
		// The integer Random.Range excludes its upper bound, so this gives 0 or 1 with equal
		// chance.
		if (Random.Range(0,2)==0)
		{
			GetComponent<Animation>().Play("EJ3_Pelk");
		}
		else
		{
			GetComponent<Animation>().Play("EJ3_Khor");
		}
	}
}
