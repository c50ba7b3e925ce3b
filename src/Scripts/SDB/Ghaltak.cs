/*
 * Spins every blq transform in local space at Rotate_vec degrees per second. Any qualifying
 * rigidbody in the trigger gets its x velocity set to PhysicForce. Player contact also sets the
 * static Player.GhaltakForce.
 */
using UnityEngine;
	


[System.Serializable]
public class Ghaltak : MonoBehaviour 
{					
	public float playerForce=-0.3f;
	public float PhysicForce=-0.5f;
	public Transform[] blq;
	public Vector3 Rotate_vec;

	public virtual void  Update ()
	{
		for( var i = 0;i < blq.Length;i+=1) blq[i].transform.Rotate(Rotate_vec*Time.deltaTime,Space.Self);
	}

	public virtual void  OnTriggerStay (Collider other)
	{
		// Objects tagged Pig, EnemyGravity or baloon and objects on layer 18 are skipped. Only x
		// is overwritten, so falling speed is kept.
		if (other.GetComponent<Rigidbody>() && other.gameObject.tag!="Pig" && other.gameObject.tag!="EnemyGravity" && other.gameObject.tag!="baloon" && other.gameObject.layer!=18)
		{
			Vector3 newVelocity;
			var forceX = PhysicForce;
			var currentVelocity = other.GetComponent<Rigidbody>().velocity;
			newVelocity = currentVelocity;
			newVelocity.x =(float)forceX;
			var resultVelocity = newVelocity;
			other.GetComponent<Rigidbody>().velocity=resultVelocity;
		}
		if ((other.gameObject.tag=="Player"))
		{
			Player.GhaltakForce=playerForce;
		}
	}
}
