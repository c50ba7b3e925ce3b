/*
 * Drives an enemy that walks sideways until it leaves or is killed. The Start coroutine keeps it
 * inert with its collider off for FirstWait seconds, then enables it and counts it in
 * GameControler.Enemys. Update moves it each frame, kills it once it passes XFadePos, and when
 * Health drops below 1 sends a score message and five coin requests. Enemy_Die floats it up to y 6
 * before destroying it.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class SafineGo : MonoBehaviour {
		public float Health = 100f;
		public float FirstWait = 0.1f;
		/// <summary>
		/// Health lost per Tir hit; with the defaults, two hits take 100 to 0.
		/// </summary>
		public int DamageRate = 50;
		public float Speed = 2f;
		/// <summary>
		/// Exit x: without LeftToRight the enemy dies at or beyond it, and with LeftToRight it dies
		/// at or below it.
		/// </summary>
		public float XFadePos = 9f;
		public bool LeftToRight = false;
		
		
		private GameObject _Player;
		private int Rand = 1;
		private bool Die = false;
		private float velocity = 0f;
		private float MaxSpeed =-2.5f;
		private bool Signal = false;
		private GameObject Game_Controler;
		private GameObject Sound_Player;
		IEnumerator  Start (){
		Game_Controler = GameObject.Find("GameControler");
		Sound_Player = GameObject.Find("SoundPlayer");
		_Player= GameObject.Find("Player");
		// Update returns while Signal is false, so the enemy neither moves nor takes damage before
		// the wait ends; the count increase also waits until then.
		Signal = false;
		GetComponent<Collider>().enabled =false;
		yield return new WaitForSeconds(FirstWait);
		GetComponent<Collider>().enabled =true;
		Signal = true;
		GameControler.Enemys ++;
		yield return new WaitForSeconds(0.200f);
	}
	
	
	//-------------------------
	void  AddOption ( Vector4 Opt  ){
		// Only the w component is read, as the new Health.
		Health = Opt.w;
	}
	//-------------------------
	void  Update (){
		if(!Signal)return;
		if( Time.timeScale == 0	)return;
		if( Die		)return;
		// Translate moves along the local right axis, so Speed's sign and the object's rotation
		// set the direction.
		transform.Translate(Vector3.right *  Speed  *Time.deltaTime);
		
		if(!LeftToRight){
			if( transform.position.x >= XFadePos		)StartCoroutine(Enemy_Die());
		}
		if(LeftToRight){
			if( transform.position.x <= XFadePos		)StartCoroutine(Enemy_Die());
		}
		
		if( !Die  &&  Health < 1 		){
		Sound_Player.SendMessage("Enemy1DieSnd");
        Game_Controler.SendMessage("Show_Score500",new Vector3(transform.position.x,transform.position.y,transform.position.z -5));
        // Coins are requested at the centre and at four offsets around it.
        Game_Controler.SendMessage("CoinCreator",new Vector3(transform.position.x,transform.position.y,-1.212721f));
        Game_Controler.SendMessage("CoinCreator",new Vector3(transform.position.x + 0.6f,transform.position.y,-1.212721f));
        Game_Controler.SendMessage("CoinCreator",new Vector3(transform.position.x,transform.position.y + 0.7f,-1.212721f));
        Game_Controler.SendMessage("CoinCreator",new Vector3(transform.position.x - 0.4f,transform.position.y,-1.212721f));
        Game_Controler.SendMessage("CoinCreator",new Vector3(transform.position.x,transform.position.y - 0.6f,-1.212721f));
		
		StartCoroutine(Enemy_Die());
		}
	}
	//--------------------
	IEnumerator TimeBack (){
		yield return new WaitForSeconds(1f);
		GameControler.TimeBonusShow = false;
	}
	//--------------------
 	IEnumerator Enemy_Die (){
 		// The guard makes a second call in the same frame, such as the exit check followed by zero
 		// Health, a no-op, so the count drops only once.
 		if( Die 	)yield break;
 		Die = true;
 	    GameControler.Enemys --;
 	   // As a trigger it passes through other objects while rising 0.04 per frame; from y 0 it
 	   // takes 150 frames to reach 6.
 	   GetComponent<Collider>().isTrigger = true;
		while(transform.position.y < 6){
		Vector3 _risePos = transform.position;
		_risePos.y = transform.position.y + 0.04f;
		transform.position = _risePos;
		yield return null;
		}
		Destroy(gameObject);
	}
	//-------------------
	void  OnTriggerEnter ( Collider other  ){
		if( other.gameObject.tag == "Tir"		){
		Health -= DamageRate;
		// The hit sound is given a point 0.6 above the Tir object.
		Vector3 _pos_ = other.transform.position;
		_pos_.y += 0.6f;
		Sound_Player.SendMessage("Jaraghe", _pos_);
		StartCoroutine(GetShoot());
		Destroy(other.gameObject);
		}
	}
	//----------------------
	IEnumerator GetShoot(){
		 // Tilts by +2, −3 and +1 degrees about z with short waits, ending at the starting angle.
		 Vector3 _angles = transform.eulerAngles;
		 _angles.z += 2;
		 transform.eulerAngles = _angles;
		 yield return new WaitForSeconds(0.01f);
		 _angles = transform.eulerAngles;
		 _angles.z -= 3;
		 transform.eulerAngles = _angles;
		 yield return new WaitForSeconds(0.01f);
		 _angles = transform.eulerAngles;
		 _angles.z += 1;
		 transform.eulerAngles = _angles;
	}
	//-------------------
	void  OnCollisionEnter ( Collision  collision  ){		
		if (collision.gameObject.tag == "DamWall" && !Die) StartCoroutine(Enemy_Die());
		if (collision.gameObject.tag == "Flower" && !Die) {
			Sound_Player.SendMessage("Enemy1GrundedSnd");
			Game_Controler.SendMessage("Show_Score_Negativ", new Vector3(transform.position.x + 1f, transform.position.y, transform.position.z - 5));
			Game_Controler.SendMessage("Show_Score_Negativ", new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z - 5));
			// A Flower contact shows two negative score markers and adds 2 to the shared Health.
			GameControler.Health += 2;
			StartCoroutine(Enemy_Die());
		}
	}
	//-----------------
	void OnTriggerStay (Collider other2) {
		if(Die == true)return;
		// Staying inside a Trigger drains one Health per physics step.
		if(other2.gameObject.tag == "Trigger")Health -= 1;
		if (other2.gameObject.tag == "DamAllEnemy" && !Die ) {
			Sound_Player.SendMessage("Enemy1DieSnd");
			StartCoroutine(Enemy_Die());
	    }
	}
		 
}
