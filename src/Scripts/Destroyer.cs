/*
 * Schedules this game object's removal Destroy_Time seconds after Start runs.
 */
using UnityEngine;

[System.Serializable]
public class Destroyer : MonoBehaviour
{
	
	public float Destroy_Time;
	
	public Destroyer ()
	{
	}
	
	// Use this for initialization
	public virtual void Start ()
	{
		Object.Destroy (this.gameObject, this.Destroy_Time);
	}
}
