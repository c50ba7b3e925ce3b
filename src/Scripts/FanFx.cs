/*
 * A temporary fan zone. Its Start coroutine stops particle emission after Wait seconds, then a
 * second later disables the collider and destroys the object. Each frame, an upward ray from
 * Pivote moves the box trigger's center when it hits a "Sako" object. Objects inside the trigger
 * tagged "baloon" or "EnemyGravity" get lifting force.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FanFx : MonoBehaviour
{
	public int Wait = 25;
	public float Force = 12.0f;
	public ParticleEmitter ParticleFx;
	public Transform Pivote;
	private float TriggerY;

	public IEnumerator Start()
	{
	   // The original center height is stored so Update can restore it when the ray hits something
	   // else.
	   TriggerY = ((GetComponent<Collider>() as BoxCollider).center.y);
		yield return new WaitForSeconds(Wait);
		ParticleFx.emit = false;
		yield return new WaitForSeconds(1);
		GetComponent<Collider>().enabled = false;
		Destroy(gameObject);
	}
	
	

	public void Update () 

	{
	    RaycastHit Hit;
		// If the ray hits nothing, the center keeps its last value.
		if (Physics.Raycast(Pivote.position,Vector3.up, out Hit)){
		   if (Hit.collider.tag == "Sako"){
			   Vector3 center = (GetComponent<Collider>() as BoxCollider).center;
			   // Hit at y 10 with box height 6 gives center 10 - 3 + 2.5 = 9.5.
			   center.y = Hit.point.y - (GetComponent<Collider>() as BoxCollider).size.y / 2 + 2.5f;
			   (GetComponent<Collider>() as BoxCollider).center = center;
		   }else{
			 Vector3 center = (GetComponent<Collider>() as BoxCollider).center;
			 center.y = TriggerY;
			 (GetComponent<Collider>() as BoxCollider).center = center;
		}
		}
	}


	public void OnTriggerStay ( Collider other  )
	{
		if(other.gameObject.tag == "baloon"){
			// With Force 12, a balloon 2 units right of the fan gets x force +1200 (away from the
			// fan's x) and lift 1440, scaled by deltaTime.
			float babaly = transform.position.x - other.transform.position.x;
			other.GetComponent<Rigidbody>().AddForce(new Vector3(-babaly * (Force * 50), 1*(Force * 120), 0)*Time.deltaTime);
		  }

		if(other.gameObject.tag == "EnemyGravity"){
			float babaly = transform.position.x - other.transform.position.x;
			other.GetComponent<Rigidbody>().AddForce(new Vector3(-babaly * (Force * 1000), 1*(Force * 4000), 0)*Time.deltaTime);
		  }
			
		}
}
