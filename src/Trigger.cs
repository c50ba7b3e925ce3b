/*
 * While a tagged rigidbody stays inside, pushes it upward with a constant force and sideways away
 * from this object's x in proportion to the distance. Baloon uses XPower and YPower, EnemyGravity
 * uses fixed factors of 1000 and 4000, and SetForce replaces Force.
 */
using UnityEngine;

[System.Serializable]
public class Trigger : MonoBehaviour
{
	
	public float Force = 10f;
	
	public int XPower = 50;
	
	public int YPower = 120;
	
	public virtual void  OnTriggerStay( Collider other  )
	{
		float end;
		if (other.gameObject.tag  ==  "baloon" )
		{
			end = transform.position.x - other.transform.position.x;
			// With Force 10 and XPower 50, a balloon 2 units to the right gets 2 * 500 = 1000 *
			// Time.deltaTime to the right.
			other.GetComponent<Rigidbody>().AddForce(new Vector3( -end * (Force * XPower), 1 * (Force * YPower),0)  * Time.deltaTime);
		}
		float end2;
		if (other.gameObject.tag  ==  "EnemyGravity" )
		{
			end2 = transform.position.x - other.transform.position.x;
			other.GetComponent<Rigidbody>().AddForce(new Vector3(  -end2 * (Force * 1000) ,1 * (Force * 4000),0)  * Time.deltaTime);
		}
	}
	
	public virtual void  SetForce( float F  )
	{
		Force = F;
	}
}
