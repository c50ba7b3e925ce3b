/*
 * Switches this object's collider off for Wait seconds, then on for DestroyWait seconds, then
 * destroys the object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Boss1EnemyDestroyer : MonoBehaviour 
{
	public float Wait = 1;
	public float DestroyWait = 2;
	public virtual IEnumerator  Start (){
		GetComponent<Collider>().enabled = false;
		yield return new WaitForSeconds(Wait);
		GetComponent<Collider>().enabled = true;
		yield return new WaitForSeconds(DestroyWait);
		Destroy(gameObject);
	}
}
