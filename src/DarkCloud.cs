/*
 * Moves a cloud along +x after an initial FirstWait pause, slowing as a per-frame counter climbs,
 * and every time the counter reaches 180 runs RadoBargh to play a shoot animation and stretch the
 * Rad transform downward before resetting it. While that stretch is active (RadSignal), being
 * within 0.3 units of the player on x sends "Lose" to the GameControler object. Signal pauses
 * movement both during the opening wait and during each shot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[Serializable]
public class DarkCloud : MonoBehaviour{
	public float FirstWait;
	public Transform Rad;
	public float Max_X;
	GameObject Player;
	GameObject Game_Controler;
	bool Signal;
	bool RadSignal;
	float Count = 1f;
	
	public IEnumerator Start ()
	{
		Player = GameObject.FindWithTag("Player");
		Game_Controler = GameObject.Find("GameControler");
		// Rad is lined up with the cloud's height so each stretch starts from the cloud.
		var a = Rad.transform.position;
		a.y = gameObject.transform.position.y;
		Rad.transform.position = a;
		Signal = true;
		yield return new WaitForSeconds(FirstWait);
		Signal = false;
	}
	
	public void Update ()
	{
		if(Mathf.Abs(transform.position.x - Player.transform.position.x) < 0.3f && RadSignal == true){Game_Controler.SendMessage("Lose");}

		if(!Signal){
		// Speed is 2 - Count/120 units per second: Count 1 gives about 1.99, 120 gives 1, 179
		// about 0.51; Count rises once per frame, so time to a shot depends on frame rate.
		if(Count < 180){Count = Count + 1; var p = transform.position; p.x = p.x + (2 - Count/120) * Time.deltaTime; transform.position = p;}
		else {StartCoroutine(RadoBargh());}
		}
		if(transform.position.x > Max_X){Destroy(gameObject);}
	}
	
	public IEnumerator RadoBargh()
	{
		// Set before the first yield so the next Update stops counting and cannot start a second
		// RadoBargh for the same shot.
		Signal = true;
		GetComponent<Animation>().Play("DarkCloudShoot");
		while(GetComponent<Animation>().IsPlaying("DarkCloudShoot"))
		yield return null;
		RadSignal = true;
		// Int Range gives 1 to 30, so later shots come up to 29 frames sooner than the first.
		Count = 1 + UnityEngine.Random.Range(0,30);
		// Each frame widens Rad by 0.2 on x and 0.6 on z and lowers it 0.7 until its x scale
		// reaches 1.3.
		while(Rad.transform.localScale.x < 1.3f){
		Rad.transform.localScale = Rad.transform.localScale + new Vector3(0.2f,0,0.6f);
		var p = Rad.transform.position;
		p.y = p.y - 0.7f;
		Rad.transform.position = p;
		yield return null;}
		
		yield return new WaitForSeconds(0.3f);
		var a = Rad.transform.position;
		a.y = transform.position.y;
		Rad.transform.position = a;
		Rad.transform.localScale = new Vector3(0.1f,0,0.1f);
		
		Signal = false;
		RadSignal = false;
	}
}
