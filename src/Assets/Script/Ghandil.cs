/*
 * Makes a falling hazard that stays kinematic and collider-less until Enable runs as a coroutine.
 * Enable plays GhandilAnim2, waits a second, then drops it with a push and adds downward force
 * each frame. Touching the Player breaks it at once; landing on anything else turns on Sprit's
 * collider for the length of GhandilAnim1 before it breaks.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Ghandil : MonoBehaviour
{
	public int Force = -20;
	/// <summary>
	/// Set only at the end of Enable; until then Update adds no force.
	/// </summary>
	bool Signal;
	public AudioClip Brack_Audio;
	public GameObject Sprit;
	//---------------------------------------------
	
	public void Start()
	{
		Signal =false;
		GetComponent<Collider>().enabled = false;
		GetComponent<Rigidbody>().isKinematic = true;
	}
	
	public void Update()
	{
		if(Time.timeScale == 0)
		return;
		
		if(Signal == true)
			GetComponent<Rigidbody>().AddForce(0,Force*Time.deltaTime*50,0);
	}
	
	public void OnTriggerEnter(Collider other)
	{	
		if(other.gameObject.tag == "Player") 
		{
			GetComponent<Rigidbody>().isKinematic = true;
			GetComponent<Collider>().enabled = false;	
			AudioSource.PlayClipAtPoint(Brack_Audio, transform.position);
			Destroy(gameObject);
		}
	}	
	
	
	public IEnumerator Enable()
	{
		if(!GetComponent<Animation>().isPlaying)
		GetComponent<Animation>().Play("GhandilAnim2");
		yield return new WaitForSeconds(1);	
		GetComponent<Collider>().enabled = true;
		GetComponent<Rigidbody>().isKinematic  = false;
		GetComponent<Rigidbody>().AddForce(0, Force*Time.deltaTime*200, 0);
		Signal=true;
	}
	
	public IEnumerator OnCollisionEnter(Collision collision) 
	{	
		if(collision.gameObject.tag != "Player") 
		{
			GetComponent<Rigidbody>().isKinematic = true;
			GetComponent<Collider>().enabled = false;	
			Sprit.GetComponent<Collider>().enabled = true;
			GetComponent<Animation>().Play("GhandilAnim1");
			while(GetComponent<Animation>().isPlaying) yield return null;
			Sprit.GetComponent<Collider>().enabled = false;
			AudioSource.PlayClipAtPoint(Brack_Audio, transform.position);
			Destroy(gameObject);
		}		
	}	
	
}
