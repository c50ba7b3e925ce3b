/*
 * Applies a downward push inside a trigger volume to "baloon" objects and active gravity enemies.
 * Enemies get 40 times the push.
 */
using UnityEngine;

[System.Serializable]
public class SpeedControl : MonoBehaviour {
	public float ForceDown = -0.1f;
	public float ForceUp = 0.1f;
	public float MinSpeed = -0.45f;
	void OnTriggerStay (Collider other) {
		
		// The push applies only while vertical speed is between MinSpeed and 0.3. Example: at
		// -0.45 the push stops.
		if ( other.gameObject.tag == "baloon") if (!(other.GetComponent<Rigidbody>().velocity.y >=0.3f)) if (!(other.GetComponent<Rigidbody>().velocity.y <=MinSpeed)) other.GetComponent<Rigidbody>().AddForce (new Vector3 (0, ForceDown , 0));
			
		if (other.gameObject.tag == "EnemyGravity" ) if (!(other.GetComponent<Rigidbody>().velocity.y >=0.3f)) if (!(other.GetComponent<Rigidbody>().velocity.y <=MinSpeed)) other.GetComponent<Rigidbody>().AddForce (new Vector3 (0, ForceDown*40 , 0));	
	}
}
