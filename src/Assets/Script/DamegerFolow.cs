/*
 * Makes a homing hazard. Its collider stays off for FirstWait seconds, and after that Update
 * pushes its rigidbody toward the object named Player on each unpaused frame. When it hits a
 * DamWall, Flower or Player object, it spawns ExploadEffect, plays the main camera's
 * CameraTurboAnim, freezes and hides itself, and is removed one second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DamegerFolow : MonoBehaviour
{
	//---------------------------------------------
	public float FirstWait = 1;
	public Vector3 Gravity = new Vector3(0,-1,0);
	/// <summary>
	/// False until Start's delay ends; while false, Update applies no homing force and does not
	/// read Player.
	/// </summary>
	bool Signal;
	public GameObject ExploadEffect;
	GameObject Player;
	//---------------------------------------------
	
	public IEnumerator Start()
	{
		Signal =false;
		GetComponent<Collider>().enabled = false;
		Player=GameObject.Find("Player");
		// Player is found before the wait, so it is already set by the time Signal lets Update use
		// it.
		yield return new WaitForSeconds(FirstWait);	
		GetComponent<Collider>().enabled = true;
		Signal=true;
	}
	
	public void Update()
	{
		if(Time.timeScale == 0)
		return;
		
		if(Signal == true)
		{
			Vector3 dir = Player.transform.position - transform.position;
			// The unit direction times 5 gives a pull of fixed size, so a far target is pulled
			// toward no harder than a near one.
			GetComponent<Rigidbody>().AddForceAtPosition( dir.normalized * 5,transform.position);
		}
	}
	
	public void OnCollisionEnter(Collision collision) 
	{
		
		if(collision.gameObject.tag == "DamWall")
		{
			Instantiate(ExploadEffect, transform.position, Quaternion.identity);
			Camera.main.GetComponent<Animation>().Play("CameraTurboAnim", PlayMode.StopAll);
			GetComponent<Rigidbody>().isKinematic  = true;
			GetComponent<Collider>().enabled = false;	
			GetComponent<Renderer>().enabled = false;	
			StartCoroutine(Destroyer());
		}				
		
		if(collision.gameObject.tag == "Flower")
		{
			Instantiate(ExploadEffect, transform.position, Quaternion.identity);
			Camera.main.GetComponent<Animation>().Play("CameraTurboAnim", PlayMode.StopAll);
			GetComponent<Rigidbody>().isKinematic  = true;
			GetComponent<Collider>().enabled = false;	
			GetComponent<Renderer>().enabled = false;
			StartCoroutine(Destroyer());
		}		
		
		if(collision.gameObject.tag == "Player")
		{
			Instantiate(ExploadEffect, transform.position, Quaternion.identity);
			Camera.main.GetComponent<Animation>().Play("CameraTurboAnim", PlayMode.StopAll);
			GetComponent<Rigidbody>().isKinematic  = true;
			GetComponent<Collider>().enabled = false;	
			GetComponent<Renderer>().enabled = false;
			StartCoroutine(Destroyer());
			
		}		
	}
	
	
	public IEnumerator Destroyer()
	{
		// The hidden, kinematic object stays in the scene for one more second before removal.
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
	}			
}
