/*
 * Watches the static SurvivalControler.Faz each frame and, the first time it equals this
 * component's Faz, waits one second, sends "Create" to TargetObject, then destroys its own game
 * object a second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EventCreator : MonoBehaviour
{
	
	public int Faz;
	public GameObject TargetObject;
	
	
	bool Signal;
	
	public EventCreator ()
	{
		this.Signal = true;
	}
	
	// Use this for initialization
	public virtual void Start ()
	{
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// Signal starts true and is cleared once the coroutine starts, so the coroutine runs only
		// once.
		if (this.Signal) {
			if (SurvivalControler.Faz == this.Faz) {
				this.StartCoroutine (this.Create ());
				this.Signal = false;
			}

		}	
	}
		
	
	
	public virtual IEnumerator Create ()
	{
		yield return new WaitForSeconds (1f);
		this.TargetObject.SendMessage ("Create");

		yield return new WaitForSeconds (1f);
		Object.Destroy (this.gameObject);
	}
}
