/*
 * Turns off this object's own collider when a Player-tagged object enters it, so it fires only
 * once.
 */
using UnityEngine;
	


[System.Serializable]
public class ColliderDisable
    : MonoBehaviour 
{
	public virtual void  OnTriggerEnter (Collider other)
	{
		if ((other.gameObject.tag=="Player"))
		{
			GetComponent<Collider>().enabled=false;
		}	
	}
}
