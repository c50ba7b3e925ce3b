/*
 * A bounce pad that launches the Player. While the Player stays in its trigger, JumpUp waits
 * briefly, makes Frog jump, plays Frog_Audio and sends JumpUp to the Player with Hight, SidePlace
 * and SideLimit. Option turns it into a pad that moves sideways.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable ()]
public class Jumper : MonoBehaviour {
	
	
	private bool Signal;
	private bool Jump;


	
	
	
	private GameObject _Player;
	

	public GameObject Frog;
	
	private Vector3 ChScale;

	public float Hight = 5;
	public float SidePlace;
	public float SideLimit;
	
	public AudioClip Frog_Audio;
	
	
	private bool GMove;
	private float GMoveSpeed;
	
	
	
	
	public virtual void Start (){
		
		Signal = false;
		
		_Player = GameObject.Find("Player");
	}
	
	
	public virtual void Option(Vector2 Add){	
		
		GMove = true;
		GMoveSpeed = Add.x;
		Hight = Add.y;
	}
	
	
	public virtual void Update (){	
		
		// A rising Player cancels a pending launch, because JumpUp checks Signal after its
		// 0.1-second wait.
		if (Player.PlayerJumpUp)
			Signal = false;
		
		
		if (GMove)			
			transform.Translate(GMoveSpeed * Time.deltaTime, 0, 0);
		
	}
	
	
	public virtual void OnTriggerStay(Collider other) {	
		
		if (Jump)
			return;
		
		
		if (other.gameObject.tag == "Player"){
			
			Signal = true;
			StartCoroutine(JumpUp());		
		}		
	}	
	
	
	public virtual void OnTriggerExit(Collider other) {	
		if (other.gameObject.tag == "Player"){		   	
			Signal = false;
		}
	}	
	
	
	
	public virtual IEnumerator JumpUp(){	
		
		// These early exits leave Jump false, so the next OnTriggerStay tries again.
		if (Input.GetButton("Fire1")){
			yield break;
		}
		
		
		
		
		if (Player.PlayerDisable)
			yield break;
		
	
		Jump = true;
		
		yield return new WaitForSeconds(0.1F);
		
		if (Signal){
			
			Frog.SendMessage("Jump");		
			GetComponent<AudioSource>().PlayOneShot(Frog_Audio);
			
			yield return new WaitForSeconds(0.12F);
			
			_Player.SendMessage("JumpUp", new Vector3(Hight, SidePlace, SideLimit));
		}
		
		// Jump stays true during this cooldown, which blocks new launches from OnTriggerStay.
		yield return new WaitForSeconds(0.7F);
		Jump = false;
	}
}
