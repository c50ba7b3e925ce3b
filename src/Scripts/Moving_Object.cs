/*
 * Swings the object between targetA and targetB, one full cycle every 1/speed seconds, which is 10
 * seconds at the default.
 */
using UnityEngine;

[System.Serializable]
public class Moving_Object : MonoBehaviour
{
	
	public GameObject targetA;
	
	public GameObject targetB;
	
	public float speed;
	
	public Moving_Object ()
	{
		this.speed = 0.1f;
	}
	
	public virtual void FixedUpdate ()
	{
		// t goes from 1, at targetA, to 0, at targetB, and back.
		float t = Mathf.Cos (Time.time * this.speed * 2 * Mathf.PI) * 0.5f + 0.5f;
		this.transform.position = (this.targetA.transform.position * t + this.targetB.transform.position * (1 - t));
	}
}
