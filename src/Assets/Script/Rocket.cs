/*
 * Makes a homing missile that, on each unpaused frame, moves along its local right axis at Speed
 * and turns its z rotation toward the object named Player. Any collision, or a trigger with the
 * Player, spawns ExploadEffect, makes the body kinematic, turns the collider off and destroys the
 * object in the same call.
 */
using UnityEngine;

[System.Serializable]
public class Rocket : MonoBehaviour
{	
	//---------------------------------------------
	public float Speed = 2;
	public GameObject ExploadEffect;
	GameObject _Player;
	bool Signal;
	public float SmoothRange = 1;
	//---------------------------------------------
	
	public void Start()
	{
		_Player=GameObject.Find("Player");		
	}	
	
	public void Update()
	{
		if(Time.timeScale == 0)
		return;
							
		// Moving along local right means the rocket travels wherever its rotation points.
		transform.Translate(Vector3.right * Speed * Time.deltaTime);	

    	Vector3 dir = (_Player.transform.position - transform.position).normalized;
    	// 57.29578 converts radians to degrees; a target straight above gives an angle of 90.
    	float angle = Mathf.Atan2( dir.y, dir.x ) *  57.29578f;
		Quaternion rot = new Quaternion();
    	rot.eulerAngles = new Vector3( 0, 0, angle);       
    	// Slerp by Time.deltaTime * SmoothRange covers only part of the turn each frame; with
    	// SmoothRange 1 at 60 fps, that is about one sixtieth of the remaining angle.
    	transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * SmoothRange);

	}	
	
	public void OnCollisionEnter(Collision collision) 
	{	
		if(collision.gameObject.tag == "DamWall")
		{
			Instantiate(ExploadEffect, transform.position, Quaternion.identity);
			GetComponent<Rigidbody>().isKinematic  = true;
			GetComponent<Collider>().enabled = false;	
			Destroyer();
		}				
		
		else if(collision.gameObject.tag == "Flower")
		{
			Instantiate(ExploadEffect, transform.position, Quaternion.identity);
			GetComponent<Rigidbody>().isKinematic  = true;
			GetComponent<Collider>().enabled = false;	
			Destroyer();				
		}		
		
		else if(collision.gameObject.tag == "Player")
		{
			Instantiate(ExploadEffect, transform.position, Quaternion.identity);
			GetComponent<Rigidbody>().isKinematic  = true;
			GetComponent<Collider>().enabled = false;
			Destroyer();
			
		}	
		else {
		Instantiate(ExploadEffect, transform.position, Quaternion.identity);
		GetComponent<Rigidbody>().isKinematic  = true;
		GetComponent<Collider>().enabled = false;
		Destroyer();
		}
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			Instantiate(ExploadEffect, transform.position, Quaternion.identity);
			GetComponent<Rigidbody>().isKinematic  = true;
			GetComponent<Collider>().enabled = false;
			Destroyer();

		}
	}
	
	
	public void Destroyer()
	{
		Destroy(gameObject);
	}			
}
