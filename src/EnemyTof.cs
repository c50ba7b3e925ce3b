/*
 * Controls a dropping enemy that falls under a constant force, tilts with its sideways speed while
 * being hit and drops Tof objects on a randomized timer. It shares the start-up delay, speed caps,
 * damage and death flow of the rocket enemy. Differences: bounds steering only begins once the
 * body has risen above Max_Y, and hits start a push animation. Toff and Enemy_Push coordinate
 * through the ToffState and Push flags, so a push never interrupts an attack. Push also stops
 * Update from choosing idle animations.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class EnemyTof : MonoBehaviour
{

	public tk2dAnimatedSprite animSprite;
	public Transform ShootPoint;
	public GameObject Tof;
	public float ShootTimeRate=3.0f;
	private float ShootTime; 
	private float Rot;
	
	private bool ToffState=false; 
	
	
	
	private bool Anim;
	private int Rand=1;
	
	private bool Push;
	
	private bool Die;
	public float Health=100.0f;
	
	public float FirstWait=0.1f; 
	
	public int DamageRate=50;
	public int TirForce=4000;
	public float Force_Y=-0.15f;
	public float Force_X;
	private float velocity;
	
	public float Max_Y=3.19f;
	public float Max_X=-5.0f;
	public float Min_X=5.0f;
	public bool Active; 
	
	private float MaxSpeed=-2.5f; 
	
	private bool Signal;
	
	private GameObject Game_Controler;
	private GameObject Sound_Player;
	
	/// <summary>
	/// Cached in Start before the collider and Signal are enabled, so Update and the trigger
	/// callbacks only run once it is set.
	/// </summary>
	private Rigidbody Body; 
	
	
	
	IEnumerator Start()
	{
	
		Game_Controler=GameObject.Find("GameControler");
		Sound_Player=GameObject.Find("SoundPlayer");
		Body=GetComponent<Rigidbody>();
		
		Signal=false;
		GetComponent<Collider>().enabled=false;
			yield return new WaitForSeconds(FirstWait);
		GetComponent<Collider>().enabled=true;
		Signal=true;
		
		ShootTime=Time.time+3;
		
		GameControler.Enemys++;
		yield return new WaitForSeconds(0.2f);
		
		
		
		
		
		
	}
	
	public void AddOption(Vector4 Opt)
	{
		Force_Y=Opt.x;
		Min_X=Opt.y;
		Max_X=Opt.z;
		Health=Opt.w;
	}
	
	/// <summary>
	/// TimeBonusShow handling, speed caps and death rewards match the rocket enemy. Only the tilt,
	/// the activation rule and the animation choice differ.
	/// </summary>
	public void Update()
	{
		
	  if (!Signal)  return;
		if (Time.timeScale==0)return;
		
		if (GameControler.TimeBonusShow==true)
		{
			Body.velocity=Body.velocity/4;
			
			StartCoroutine(TimeBack()); }
		
		Body.angularVelocity=Body.angularVelocity/1.9f;
		Body.AddForce(new Vector3(Force_X,Force_Y,0)); 
		
		   
		// Rot is raised by Trigger contact and falls by 0.5 each frame. While above 1 it tilts the
		// body toward velocity.x times Rot degrees. For example, Rot 20 and a sideways speed of
		// 1.5 aim for 30 degrees. Otherwise the body eases back to upright.
		if (Rot>1)
		{
		float Ros=Mathf.LerpAngle(transform.eulerAngles.z,Body.velocity.x*Rot, Time.deltaTime*1.5f);
		Vector3 Ros2=transform.eulerAngles;
		Ros2.z=Ros;
		transform.eulerAngles=Ros2;
		} 
		else {
		
		float Ros=Mathf.LerpAngle(transform.eulerAngles.z,0, Time.deltaTime*1.5f);
		Vector3 Ros2=transform.eulerAngles;
		Ros2.z=Ros;
		transform.eulerAngles=Ros2;
		}
		
		if (Rot>0)
		Rot-=0.5f;

		 
		 if(Body.velocity.y <MaxSpeed)
		{
			var y= MaxSpeed+0.1f;
			Vector3 R=Body.velocity;
			R.y= y;
			Body.velocity=R;
		}
		
		if(Body.velocity.x >=0)
		{
		}
		else
		{
		if(Body.velocity.x <MaxSpeed)
		{
			var x= MaxSpeed+0.1f;
			Vector3 R=Body.velocity;
			R.x= x;
			Body.velocity=R;
		}
		
		}
		if(Body.velocity.x <=0)
		{
		}
		else
		{
		if(Body.velocity.x > Mathf.Abs(MaxSpeed))
		{
			var x= Mathf.Abs(MaxSpeed)-0.1f;
			Vector3 R=Body.velocity;
			R.x= x;
			Body.velocity=R;
		}
		
		}
		// Active never resets, so the limits below apply only after the first time the body passes
		// above Max_Y.
		if(Body.position.y	>Max_Y)
		{
			Active=true;
		}
		if (Active==true)
		{
	
			if(Body.position.y >Max_Y-0.2f)
		{
		if(Body.velocity.y >-1)
		{
			var y= Body.velocity.y-0.1f;
			Vector3 R=Body.velocity;
			R.y= y;
			Body.velocity=R;
		}

		}

		
    	if(Body.position.x <Min_X+0.5f)
		{
		
		if(Body.velocity.x <1)
		{
			var y= Body.velocity.x+0.5f;
			Vector3 R=Body.velocity;
			R.x= y;
			Body.velocity=R;
		}
		
		}
		
	if(Body.position.x >Max_X-0.5f)
		{
		
		if(Body.velocity.x >-1)
		{
			var y= Body.velocity.x-0.5f;
			Vector3 R=Body.velocity;
			R.x= y;
			Body.velocity=R;
		}

		}
		}
	if (!Die) 
		{
		
			if (Health<1)
			{
			Sound_Player.SendMessage("EnemyDieBigSnd");
			Game_Controler.SendMessage("Show_Score500" , new Vector3(transform.position.x ,transform.position.y , transform.position.z-5));
			Game_Controler.SendMessage("CoinCreator" , new Vector3(transform.position.x ,transform.position.y , -1.212721f));
			Game_Controler.SendMessage("CoinCreator" , new Vector3(transform.position.x+0.6f ,transform.position.y , -1.212721f));
			Game_Controler.SendMessage("CoinCreator" , new Vector3(transform.position.x ,transform.position.y+0.7f , -1.212721f));
			Game_Controler.SendMessage("CoinCreator" , new Vector3(transform.position.x-0.4f ,transform.position.y , -1.212721f));
			Game_Controler.SendMessage("CoinCreator" , new Vector3(transform.position.x ,transform.position.y-0.60f, -1.212721f));
				StartCoroutine(Enemy_Die());
			}
		
		}
			
		if (Die==true) return; 
		
		
		 if (Time.time>ShootTime)
		{
			// Adds 0, 1 or 2 whole seconds, since the int Range excludes 3. Setting Anim keeps the
			// idle logic from replacing the attack animation that Toff starts.
			ShootTime=Time.time+ShootTimeRate+UnityEngine.Random.Range(0,3);
			StartCoroutine(Toff());
			
			Anim=true;
		} 
		
		
	  if (Push==true) return;
		if (!Anim) 
		{
		// Rand is drawn only when no animation is running, from 0 to 4. Only 3 plays ET_pelk, so
		// it appears about one time in five, and every other value plays idle.
		Rand=UnityEngine.Random.Range(0,5);
		} 
		if (Rand<3) {
			if (!Anim) 
			{
			animSprite.Play("ET_idle");
			Anim=true;
			} 
		}
		if (Rand==3) {
			if (!Anim) 
			{
			animSprite.Play("ET_pelk");
			Anim=true;
			} 
		}
		if (Rand==4) {
			if (!Anim) 
			{
			animSprite.Play("ET_idle");
			Anim=true;
			} 
		}
		
		if(!animSprite.isPlaying()) 
		{
		Anim=false;
		}
	}
	

	/// <summary>
	/// ToffState covers the wind-up, so Enemy_Push cannot replace ET_preTof. If the enemy dies
	/// during the wind-up, nothing is spawned. The Tof object is created unrotated at ShootPoint
	/// and pushed straight down.
	/// </summary>
	IEnumerator Toff()
	{
		ToffState=true;
		
		animSprite.Play("ET_preTof");
		
		 while (animSprite.isPlaying()) yield return null;
		 if (Die) yield break;
		 Sound_Player.SendMessage("Enemy1ToofShoot");
		 animSprite.Play("ET_tof");
		 GameObject create = (GameObject) Instantiate(Tof, ShootPoint.transform.position, Quaternion.identity);
		 create.GetComponent<Rigidbody>().AddForce(0,-1000,0);
		
		ToffState=false;
		
		
	}
	IEnumerator TimeBack()
	{ yield return new WaitForSeconds(1.0f);
		GameControler.TimeBonusShow=false;
	}

	#region Die&Dam
	IEnumerator Enemy_Push()
	{
		
		
		
		// A push is skipped while another push, an attack or death is in progress. Push blocks the
		// idle logic in Update until ET_push finishes.
		if (!Push && !ToffState && !Die)
		{
			Push=true;
			animSprite.Play("ET_push");
			 while (animSprite.isPlaying()) yield return null;
			Push=false;
			
		}
		
	}
			
	IEnumerator Enemy_Die()
	{

		
		
			Die=true;
			GameControler.Enemys--;
			animSprite.Play("ET_die");
			transform.localScale=transform.localScale*1.5f;
			gameObject.tag="DamAreaE"; 
			GetComponent<Collider>().isTrigger=true;
			(GetComponent<Collider>() as SphereCollider).radius =0.2f;
			
			
		while (animSprite.isPlaying()) yield return null;
			Destroy(gameObject);	
	
	
	}
	
	public void OnTriggerEnter(Collider other)
	{
		
		if (other.gameObject.tag=="Tir")
		{
			Health-=DamageRate;
			Body.AddForce(new Vector3(0,TirForce,0)* Time.deltaTime);
			Destroy(other.gameObject);
			StartCoroutine(Enemy_Push());
		}
		
	}
	
	public void OnCollisionEnter(Collision collision) 
	{
		if (collision.gameObject.tag=="DamWall")
		if (!Die)
		StartCoroutine(Enemy_Die());
		
		if (collision.gameObject.tag=="Flower")
		if (!Die)
		{
		// A different grounding sound plays when GameControler.Health is exactly 1 or 2 before
		// this enemy adds its 2.
		if (GameControler.Health==2 || GameControler.Health==1) 
		Sound_Player.SendMessage("Enemy1GrundedSnd2");
		else
		Sound_Player.SendMessage("Enemy1GrundedSnd");

		Game_Controler.SendMessage("Show_Score_Negativ" , new Vector3(transform.position.x+1 ,transform.position.y , transform.position.z-5));
		Game_Controler.SendMessage("Show_Score_Negativ" , new Vector3(transform.position.x ,transform.position.y+1 , transform.position.z-5));
		Sound_Player.SendMessage("CircleFx" , new Vector3(transform.position.x ,transform.position.y-0, transform.position.z+1));
		GameControler.Health+=2;
		StartCoroutine(Enemy_Die());
		}
		
	}
	
	
	public void OnTriggerStay(Collider other2)
	{
	
	
		if (Die==true) return;
			if (other2.gameObject.tag=="Trigger")
		{
			// Continuous Trigger contact keeps requesting pushes. The guard in Enemy_Push lets
			// only one run at a time.
			StartCoroutine(Enemy_Push());
			Health-=1;
			
			if (Rot<30)
			{
				if (Rot<20) Rot+=2; else 
				Rot+=1;
			}
		}
		if (other2.gameObject.tag=="DamAllEnemy")
		if (!Die)
			{
			Sound_Player.SendMessage("EnemyDieBigSnd");
			StartCoroutine(Enemy_Die());
			}
		
		
	}
	#endregion Die&Dam
	public void Awake(){
		animSprite = GetComponent<tk2dAnimatedSprite>();
	}	
}
