/*
 * Pickup that waits FirstWait seconds after Start, then pushes its Rigidbody with a constant force
 * on every unpaused frame. A Player-tagged trigger plays sounds, adds 500 to GameControler.Score,
 * asks the game controller to show it and destroys the object. Hitting a Flower or DamWall
 * destroys it Wait seconds later. Spawners set the force and timings by message through AddForces
 * and AddOption.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Almas : MonoBehaviour {
	
	
	public float	FirstWait=1;
	public float	Wait =2;
	private bool	Signal;
	private float	ForceX;
	private float	ForceY=-2;
	private GameObject Sound_Player;
	private GameObject Game_Controler;
	
	public IEnumerator Start () {
	
	
		Game_Controler= GameObject.Find("GameControler");
	
		Sound_Player= GameObject.Find("SoundPlayer");
	
		// Generators send AddOption right after Instantiate, before Start runs, so the FirstWait
		// read here is the value they supplied.
		yield return new WaitForSeconds(FirstWait);
	
		Signal=true;
	
	}
	
	public void AddForces (Vector2 Gravity) {
	
		ForceX=Gravity.x;
		ForceY=Gravity.y;
	
	}
	public void AddOption (Vector3 Option) {
	
		FirstWait=Option.x;
		Wait=Option.y;
	
	}
	
	public void Update () {
	
	
		if(Time.timeScale==0)	return;
	
		if (Signal) GetComponent<Rigidbody>().AddForce(ForceX, ForceY, 0);
	
	}
	
	public void OnTriggerEnter (Collider other) {
		
		if(other.gameObject.tag=="Player"){
			
			Sound_Player.SendMessage("GetItemBFX",transform.position);
			Sound_Player.SendMessage("BonusSnd");
			


			GameControler.Score+=500;
			Game_Controler.SendMessage("Show_Score500",new Vector3(transform.position.x,transform.position.y, transform.position.z));
			
			
			
			Destroy (gameObject);
			
			
			
		}
	
	}
	
	
	public void OnCollisionEnter ( Collision collision  ) {
	
		if (collision.gameObject.tag=="Flower"||collision.gameObject.tag=="DamWall") StartCoroutine(Destroyer());
	}
	
	public IEnumerator Destroyer (  ) {
		
		yield return new WaitForSeconds(Wait);
		Destroy (gameObject);
		
	}


}
