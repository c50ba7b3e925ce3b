/*
 * Moves the object 3 units along -z at start, then while its y is below -2.5 eases y toward Y with
 * SmoothDamp, using a smoothing time of Speed / 2 seconds.
 */
using UnityEngine;

[System.Serializable]
public class PlayerDie : MonoBehaviour
{
	
	private Vector3 velocity;
	
	public float Speed = 10;
	
	public float X = 0;
	
	public float Y = -2.5f;
	
	public virtual void  Start()
	{
		Vector3 pos = transform.position;
		pos.z = transform.position.z - 3;
		transform.position = pos;
	}
	
	public virtual void  Update()
	{
		if ((transform.position.y >= -2.5f) == false )
		{
			Vector3 position = transform.position;
			position.y = Mathf.SmoothDamp(transform.position.y, Y, ref velocity.y, Speed / 2);
			transform.position = position;
		}
	}
}
