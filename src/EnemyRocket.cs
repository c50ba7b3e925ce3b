/*
 * Drives a flying enemy that drifts under a constant force, keeps its speed and position inside
 * set bounds, turns its Character child toward the player and fires rockets on a timer. Start
 * finds the controller, sound and player objects by name and keeps the collider off for FirstWait
 * seconds. After that, Update runs the movement, death and shooting logic each frame. Damage
 * arrives through OnTriggerEnter and OnTriggerStay, and Update turns Health below 1 into rewards
 * and a call to Enemy_Die. Enemy_Die sets Die, decrements the shared GameControler.Enemys count,
 * plays the death animation and destroys the object when the animation ends.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class EnemyRocket : MonoBehaviour
{
	/// <summary>
	/// Awake overwrites this with the sprite on the Character child.
	/// </summary>
	public tk2dAnimatedSprite animSprite;

	
	public Transform ShootPoint;
	public GameObject Rocket;
	public float ShootTimeRate=3.0f;
	private float ShootTime; 
	public GameObject Character;
	/// <summary>
	/// Base turn rate toward the player, adjusted in Update by how far off target the Character is.
	/// </summary>
	public float SmoothFolow=1.0f;
	
	private float Rot;
	
	private GameObject _Player;
	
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
	public float Min_Y=1;
	public float Max_X=-5.0f;
	public float Min_X=5.0f;
	public bool Active; 
	
	/// <summary>
	/// Speed limit for each axis, used as -2.5 for down and left and as 2.5 for right.
	/// </summary>
	private float MaxSpeed=-2.5f; 
	
	private bool Signal;
	
	private GameObject Game_Controler;
	private GameObject Sound_Player;
	
	
	
	/// <summary>
	/// Update does nothing until Signal turns true, and the collider stays off for the same
	/// FirstWait, so nothing can hurt the enemy before it is counted in GameControler.Enemys. The
	/// first shot waits three seconds after that.
	/// </summary>
	IEnumerator Start()
	{
	
		Game_Controler=GameObject.Find("GameControler");
		Sound_Player=GameObject.Find("SoundPlayer");
		
		_Player = GameObject.Find("Player");
		
		Signal=false;
		GetComponent<Collider>().enabled=false;
			yield return new WaitForSeconds(FirstWait);
		GetComponent<Collider>().enabled=true;
		Signal=true;
		
		ShootTime=Time.time+3;
		
		GameControler.Enemys++;
		yield return new WaitForSeconds(0.2f);
		
		
		
		
		
		
	}
	
	/// <summary>
	/// Packs the spawn settings into one vector: x is the downward force, y is Min_X, z is Max_X
	/// and w is the starting Health.
	/// </summary>
	public  void AddOption(Vector4 Opt)
	{
	
		Force_Y=Opt.x;
		Min_X=Opt.y;
		Max_X=Opt.z;
		Health=Opt.w;
		
	}
	
	
	
	
	public void Update()
	{
	
	  if (!Signal)  return;
		if (Time.timeScale==0)return;
		
		
		// Every frame the shared flag is still set, velocity is cut to a quarter and another
		// TimeBack starts. The first one to finish after one second clears the flag for all
		// enemies.
		if (GameControler.TimeBonusShow==true)
		{
			GetComponent<Rigidbody>().velocity=GetComponent<Rigidbody>().velocity/4;
			
			StartCoroutine(TimeBack()); }
		
		GetComponent<Rigidbody>().angularVelocity=GetComponent<Rigidbody>().angularVelocity/1.9f;
		GetComponent<Rigidbody>().AddForce(new Vector3(Force_X,Force_Y,0)); 
		
		 /// Character Curse
		Vector3 difference = (_Player .transform.position - Character .transform.position).normalized;
   		float angle = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
      	Quaternion target = new Quaternion();
     	// Adding 90 degrees makes the Character's local down axis point along the direction to the
     	// player.
     	target.eulerAngles = new Vector3(0, 0, angle+90);
     	float A = Quaternion.Angle(Character.transform.rotation, target);
     	// The turn rate grows with the remaining angle, so far-off targets turn fast. With
     	// SmoothFolow 1 and a 100 degree gap, Smooth is 1 + (2 - 1) = 2. At a 50 degree gap it is
     	// 1, and at 0 degrees it is 0.
     	float Smooth = SmoothFolow+(A/50-1.0f);
       	Character.transform.rotation = Quaternion.Slerp(Character.transform.rotation, target,   Time.deltaTime * Smooth);
		 
		 
		 // Any fall faster than 2.5 is reset to 2.4, for example -3.1 becomes -2.4. The two blocks
		 // below do the same for leftward and rightward speed.
		 if(GetComponent<Rigidbody>().velocity.y <MaxSpeed)
		{
			var y= MaxSpeed+0.1f;
			Vector3 R=GetComponent<Rigidbody>().velocity;
			R.y= y;
			GetComponent<Rigidbody>().velocity=R;
		}
		
		if(GetComponent<Rigidbody>().velocity.x >=0)
		{
		}
		else
		{
		if(GetComponent<Rigidbody>().velocity.x <MaxSpeed)
		{
			var x= MaxSpeed+0.1f;
			Vector3 R=GetComponent<Rigidbody>().velocity;
			R.x= x;
			GetComponent<Rigidbody>().velocity=R;
		}
		
		}
		if(GetComponent<Rigidbody>().velocity.x <=0)
		{
		}
		else
		{
		if(GetComponent<Rigidbody>().velocity.x > Mathf.Abs(MaxSpeed))
		{
			var x= Mathf.Abs(MaxSpeed)-0.1f;
			Vector3 R=GetComponent<Rigidbody>().velocity;
			R.x= x;
			GetComponent<Rigidbody>().velocity=R;
		}
		
		}
		
			 ///Active
		if(GetComponent<Rigidbody>().position.y <Max_Y)
		{
			Active=true;
		}
	
	    // Near the top and bottom limits, vertical speed is nudged by 0.1 each frame. Above
	    // Max_Y-0.2 it is pushed down until it drops to -1, and below Min_Y it is pushed up until
	    // it reaches 1.
	    if(GetComponent<Rigidbody>().position.y >Max_Y-0.2f)
		{
		if(GetComponent<Rigidbody>().velocity.y >-1)
		{
			var y= GetComponent<Rigidbody>().velocity.y-0.1f;
			Vector3 R=GetComponent<Rigidbody>().velocity;
			R.y= y;
			GetComponent<Rigidbody>().velocity=R;
		}

		}
		
		if(GetComponent<Rigidbody>().position.y <Min_Y)
		{
		
		if(GetComponent<Rigidbody>().velocity.y <1)
		{
			var y= GetComponent<Rigidbody>().velocity.y+0.1f;
			Vector3 R=GetComponent<Rigidbody>().velocity;
			R.y= y;
			GetComponent<Rigidbody>().velocity=R;
		}

		}
		
    	// Horizontal steering uses steps of 0.5 and starts half a unit before each limit. Near
    	// Min_X it pushes right up to 1, and near Max_X it pushes left down to -1.
    	if(GetComponent<Rigidbody>().position.x <Min_X+0.5f)
		{
		
		if(GetComponent<Rigidbody>().velocity.x <1)
		{
			var y= GetComponent<Rigidbody>().velocity.x+0.5f;
			Vector3 R=GetComponent<Rigidbody>().velocity;
			R.x= y;
			GetComponent<Rigidbody>().velocity=R;
		}
		
		}
		
	if(GetComponent<Rigidbody>().position.x >Max_X-0.5f)
		{
		
		if(GetComponent<Rigidbody>().velocity.x >-1)
		{
			var y= GetComponent<Rigidbody>().velocity.x-0.5f;
			Vector3 R=GetComponent<Rigidbody>().velocity;
			R.x= y;
			GetComponent<Rigidbody>().velocity=R;
		}

		}
	
	
	
	if (!Die) 
		{
		
			// The reward is a score popup in front of the enemy and five coins spread in a cross
			// around it. Enemy_Die sets Die before its first yield, so the check below already
			// returns on this frame.
			if (Health<1)
			{
			
				Sound_Player.SendMessage("Enemy1DieSnd");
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
		
		if (Active==true){
		 if (Time.time>ShootTime)
		{
			// The int overload of Random.Range excludes its upper bound and adds 0 or 1 here, so a
			// ShootTimeRate of 3 gives gaps of 3 or 4 seconds.
			ShootTime=Time.time+ShootTimeRate+UnityEngine.Random.Range(0,2);
			animSprite.Play("ER_shoot");
			Sound_Player.SendMessage("Enemy1RocketShoot");
			Anim=true;
			Instantiate(Rocket, ShootPoint.transform.position, ShootPoint.transform.rotation);
			
		} 
		}
		
	  if (Push==true) return;
		// Anim stays true while any animation plays, including the shoot animation. The idle loop
		// restarts only after the current animation stops.
		if (!Anim) 
		{
		animSprite.Play("ER_idle");
		Anim=true;
		} 
		
		
		if(!animSprite.isPlaying()) 
		{
		Anim=false;
		}
	}
	
	IEnumerator TimeBack()
	{ yield return new WaitForSeconds(1.0f);
		GameControler.TimeBonusShow=false;
		
	}
	
	
	#region Die&Dam

	/// <summary>
	/// Once tagged DamAreaE, the enemy becomes a small trigger of radius 0.2 at 1.5 times its
	/// scale. The cast requires the collider to be a SphereCollider.
	/// </summary>
	IEnumerator Enemy_Die()
	{

		
		
			Die=true;
			GameControler.Enemys--;
			animSprite.Play("ER_die");
			transform.localScale=transform.localScale*1.5f;
			gameObject.tag="DamAreaE"; 
			GetComponent<Collider>().isTrigger=true;
			(GetComponent<Collider>() as SphereCollider).radius =0.2f;
			
			
		while (animSprite.isPlaying()) yield return null;
			Destroy(gameObject);	
	
	
	}
	
	public void OnTriggerEnter(Collider other)
	{
		
		// Each hit removes DamageRate, so a Health of 100 with the default of 50 dies after two
		// hits. The hit also pushes the enemy up and consumes the projectile.
		if (other.gameObject.tag=="Tir")
		{
			Health-=DamageRate;
			GetComponent<Rigidbody>().AddForce(new Vector3(0,TirForce,0)* Time.deltaTime);
			Destroy(other.gameObject);

		}
		
	}
	
	
	public void OnCollisionEnter(Collision collision) 
	{
		if (collision.gameObject.tag=="DamWall")
		if (!Die)
		StartCoroutine(Enemy_Die());
		
		// Reaching a Flower counts against the player: two negative score popups, 2 added to
		// GameControler.Health, then death without coins.
		if (collision.gameObject.tag=="Flower")
		if (!Die)
		{
		
			Sound_Player.SendMessage("Enemy1GrundedSnd");
			Game_Controler.SendMessage("Show_Score_Negativ" , new Vector3(transform.position.x+1 ,transform.position.y , transform.position.z-5));
			Game_Controler.SendMessage("Show_Score_Negativ" , new Vector3(transform.position.x ,transform.position.y+1 , transform.position.z-5));
			GameControler.Health+=2;
			StartCoroutine(Enemy_Die());
		
		}
		
	}
	
	
	public void OnTriggerStay(Collider other2)
	{
	
	
		if (Die==true) return;
		if (other2.gameObject.tag=="Trigger")
		{
			// This runs on every physics step of contact, so damage here depends on how long the
			// overlap lasts. Rot climbs by 2 per step up to 20, then by 1 per step up to 30.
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
			Sound_Player.SendMessage("Enemy1DieSnd");
			StartCoroutine(Enemy_Die());
			}
		
		
	}
	
	#endregion

	/// <summary>
	/// Runs before Start, so animSprite is set before any coroutine plays an animation.
	/// </summary>
	public void Awake(){
		animSprite = Character.GetComponent<tk2dAnimatedSprite>();
	}
}
