/*
 * Moves the shot along its local up axis at Speed units per second and destroys it once its world
 * y exceeds 4.4.
 */
using UnityEngine;

[System.Serializable]
public class Tir : MonoBehaviour
{
	
	public float Speed;
	public Tir()
	{
		Speed = 1F;
	}
	
	public virtual void  Update()
	{
		transform.Translate( Vector3.up * Speed * Time.deltaTime );
		if ((transform.position.y <= 4.4f  ) == false  )
		{
			Destroy(gameObject);
		}
	}
}
