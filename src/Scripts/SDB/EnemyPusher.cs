/*
 * While a "baloon"-tagged rigidbody stays in the trigger, applies a jittered force to it on every
 * physics step and can overwrite its x or y velocity.
 */
using UnityEngine;
	


[System.Serializable]
public class EnemyPusher : MonoBehaviour 
{
	public Vector3 PushForce;
	public Vector2 _Velocity;
	public Vector2 ForceRandomiz;
	public Vector2 VelRandomiz;

	public virtual void  OnTriggerStay (Collider other)
	{
		if (other.gameObject.tag=="baloon")
		{
			// Each axis is jittered by plus or minus its ForceRandomiz value. The z force is
			// always 0, so PushForce.z is never used.
			other.GetComponent<Rigidbody>().AddForce(new Vector3(PushForce.x+UnityEngine.Random.Range(-ForceRandomiz.x,ForceRandomiz.x),PushForce.y+UnityEngine.Random.Range(-ForceRandomiz.y,ForceRandomiz.y),0));
			Vector3 velocityX;
			Vector3 velocityY;
			// A zero _Velocity component leaves that axis alone. For example, _Velocity (3,0) with
			// VelRandomiz.x 1 sets x to between 3 and 4 and keeps y.
			if (_Velocity.x!=0)
			{
				var newX = _Velocity.x+UnityEngine.Random.Range(0,VelRandomiz.x);
				var currentVelocity = other.GetComponent<Rigidbody>().velocity;
				velocityX = currentVelocity;
				velocityX.x =(float)newX;
				var resultX = velocityX;
				other.GetComponent<Rigidbody>().velocity=resultX;
			}
			if (_Velocity.y!=0)
			{
				var newY = _Velocity.y+UnityEngine.Random.Range(0,VelRandomiz.y);
				var currentVelocity = other.GetComponent<Rigidbody>().velocity;
				velocityY = currentVelocity;
				velocityY.y =(float)newY;
				var resultY = velocityY;
				other.GetComponent<Rigidbody>().velocity=resultY;
			}
		}
	}
}
