/*
 * Start runs as a coroutine that spawns Prefab at this object's position with the prefab's own
 * rotation, first after FirstWait seconds and then repeatedly.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Hendone_Generator : MonoBehaviour
{
	
	public GameObject Prefab;
	
	public float FirstWait;
	
	
	public int Speed;
	
	
	public Hendone_Generator ()
	{
		this.FirstWait = 1f;
		this.Speed = 10;
	}
	
	// Use this for initialization
	public virtual IEnumerator Start ()
	{
		yield return new WaitForSeconds (this.FirstWait);
		this.Create ();
		while (true) {
			// Speed is the whole number of seconds between spawns, so larger values spawn less
			// often.
			yield return new WaitForSeconds (this.Speed);
			this.Create ();
		}
	}
	
	public virtual void Create ()
	{
		Object.Instantiate (this.Prefab, this.transform.position, this.Prefab.transform.rotation);
	}
}
