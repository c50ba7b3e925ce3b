/*
 * Drives a floating enemy that drops in, drifts within a box of heights and horizontal limits,
 * opens on a timer to fire bombs, and dies from shots, hazards or falling onto a flower. Start
 * keeps Update idle until the collider is re-enabled, then registers the enemy in the shared
 * GameControler.Enemys count. Update steers and clamps the Rigidbody, starts MakeBomb when the
 * timer expires, and starts Enemy_Die when Health runs out. Shots only lower Health while MakeBomb
 * holds the enemy open (CanDamage). Every death path goes through Enemy_Die, which sets Die on its
 * first step so it runs at most once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ClockBombMaker : MonoBehaviour {
	
	public tk2dAnimatedSprite animSprite;
	public Transform ShootPoint;
	public GameObject Bomb;
	public float BombTimeRate = 3.0f;
	public float Xspeed = 3.0f;
	private float BombTime;
	
	private GameObject _Player;
	private bool CanDamage;
	private int Rand = 1;
	private bool Push;
	private bool Die;
	public float Health = 100.0f;
	
	public float FirstWait = 0.1f;
	public int DamageRate = 50;
	public int TirForce = 4000;
	public float Force_Y = -0.15f;
	public float Force_X;
	private float velocity;
	/// <summary>
	/// Min_X and Max_X are used by name in Update: being left of Min_X+0.5 pushes right and being
	/// right of Max_X-0.5 pushes left, so their defaults sit on the opposite sides from what the
	/// names suggest.
	/// </summary>
	public float Max_Y = 3.19f,Min_Y = 1.0f,Max_X = -5.0f,Min_X = 5.0f;
	public bool Active;
	private float MaxSpeed = -2.5f;
	
	private bool Signal;
	private GameObject Game_Controler,Sound_Player;
	private Rigidbody Body;
	
	public IEnumerator Start ()
	{
		Game_Controler = GameObject.Find("GameControler");
		Sound_Player = GameObject.Find("SoundPlayer");
		_Player = GameObject.Find("Player");
		
		Body = GetComponent<Rigidbody>();
		Signal = false;
		this.GetComponent<Collider>().enabled = false;
		
		yield return new WaitForSeconds(FirstWait);
		this.GetComponent<Collider>().enabled = true;
		Signal = true;
		// The first bomb is timed from here with a fixed 3 seconds; later bombs use BombTimeRate.
		BombTime = Time.time + 3;
		GameControler.Enemys += 1;
		yield return new WaitForSeconds(0.2f);
	}
	
	public void AddOption (Vector4 Opt)
	{
		Force_Y = Opt.x;
		Min_X = Opt.y;
		Max_X = Opt.z;
		Health = Opt.w;
	}
	
	public void Update ()
	{
		if(!Signal)	return;
		if(Time.timeScale == 0) return;
		
		// While the flag stays set, this divides velocity by 4 every frame and starts another
		// TimeBack each frame.
		if(GameControler.TimeBonusShow)
		{
			Body.velocity = Body.velocity / 4;
			StartCoroutine(TimeBack());
		}
		Body.angularVelocity = Body.angularVelocity / 1.9f;
		Body.AddForce(new Vector3(Force_X, Force_Y, 0));
		
		// MaxSpeed is -2.5, so a fall faster than that is reset to -2.4; the two blocks below cap
		// horizontal speed at 2.4 in either direction the same way.
		if(!(Body.velocity.y >= MaxSpeed))
		{
			Vector3 yy = Body.velocity;
			yy.y = MaxSpeed+0.1f;
			Body.velocity = yy;
		}
		if(!(Body.velocity.x >= 0))
		{
			if(!(Body.velocity.x >= MaxSpeed))
			{
				Vector3 yy = Body.velocity;
				yy.x = MaxSpeed+0.1f;
				Body.velocity = yy;
			}
		}
		if(!(Body.velocity.x <= 0))
		{
			if(!(Body.velocity.x <= Mathf.Abs(MaxSpeed)))
			{
				Vector3 yy = Body.velocity;
				yy.x = Mathf.Abs(MaxSpeed)-0.1f;
				Body.velocity = yy;
			}
		}
		
		// Active latches: once the enemy first reaches Max_Y it may fire bombs for the rest of its
		// life.
		if(Body.position.y >= Max_Y)
			Active = true;
				
		if(!(Body.position.y <= Max_Y-0.2f))
		{
			if(!(Body.velocity.y <= -1))
			{
				Vector3 yy = Body.velocity;
				yy.y = Body.velocity.y-0.05f;
				Body.velocity = yy;
			}
		}
				
		if(!(Body.position.y >= Min_Y))
		{
			if(!(Body.velocity.y >= 1))
			{
				Vector3 yy = Body.velocity;
				yy.y = Body.velocity.y+0.05f;
				Body.velocity = yy;
			}
		}
		
		if(!(Body.position.x >= Min_X+0.5f))
		{
			if(!(Body.velocity.x >= 1))
			{
				Vector3 yy = Body.velocity;
				yy.x = Body.velocity.x+0.5f;
				Body.velocity = yy;
			}
		}
		
		if(!(Body.position.x <= Max_X-0.5f))
		{
			if(!(Body.velocity.x <= -1))
			{
				Vector3 yy = Body.velocity;
				yy.x = Body.velocity.x-0.5f;
				Body.velocity = yy;
			}
		}
		
		// Force_X only changes past x = ±3 and keeps its value in between, so the enemy drifts
		// back and forth across that band.
		if(!(Body.position.x >= -3))
			Force_X = 1*Xspeed;
		
		if(!(Body.position.x <= 3))
			Force_X = -1*Xspeed;
		
		// StartCoroutine runs Enemy_Die up to its first yield, so Die is already true when the
		// check below runs and no bomb starts on the killing frame.
		if(Die == false)
			if(Health <= 0)
		{
			Sound_Player.SendMessage("Enemy1DieSnd");
			Game_Controler.SendMessage("Show_Score500", new Vector3(transform.position.x,transform.position.y,transform.position.z-5.0f));
			Game_Controler.SendMessage("CoinCreator", new Vector3(transform.position.x,transform.position.y,-1.212721f));
			Game_Controler.SendMessage("CoinCreator", new Vector3(transform.position.x+0.6f,transform.position.y,-1.212721f));
			Game_Controler.SendMessage("CoinCreator", new Vector3(transform.position.x,transform.position.y+0.7f,-1.212721f));
			Game_Controler.SendMessage("CoinCreator", new Vector3(transform.position.x-0.4f,transform.position.y,-1.212721f));
			Game_Controler.SendMessage("CoinCreator", new Vector3(transform.position.x,transform.position.y-0.6f,-1.212721f));
			StartCoroutine(Enemy_Die());
		}
		
		if(Die)	return;
		
		if(Active)
			if(Time.time > BombTime)
			StartCoroutine(MakeBomb());
		
		if(Push)
		{
		}
	}
	
	public IEnumerator TimeBack ()
	{
		yield return new WaitForSeconds(1.0f);
		GameControler.TimeBonusShow = false;
	}
	
	public IEnumerator MakeBomb ()
	{
		// The next time is set before the coroutine yields, so the frames during the 3-second wait
		// do not start more bombs; int Random.Range(0,2) adds 0 or 1, e.g. 3 or 4 seconds with the
		// default rate.
		BombTime = Time.time + BombTimeRate + Random.Range(0,2);
		animSprite.Play("CBM_Open");
		// Health can only be lowered by shots or the Trigger zone while this flag is true, from
		// the open animation until the bomb is fired.
		CanDamage = true;
		
		yield return new WaitForSeconds(3.0f);
		if(Die) yield break;
		
		animSprite.Play("CBM_Shoot");
		Sound_Player.SendMessage("Enemy1RocketShoot");
		
		Instantiate(Bomb, ShootPoint.transform.position, ShootPoint.transform.rotation);
		animSprite.Play("CBM_Idle");
		CanDamage = false;
	}
	
	public IEnumerator Enemy_Die ()
	{
		if(Die) yield break;
		Die = true;
		// The enemy is removed from the shared count here and not on Destroy, and the Die guard
		// above keeps it from being removed twice.
		GameControler.Enemys -= 1;
		animSprite.Play("CBM_Damage");
		transform.localScale = transform.localScale * 1.15f;
		gameObject.tag = "DamAreaE";
		
		GetComponent<Collider>().isTrigger = true;
		(GetComponent<Collider>() as SphereCollider).radius = 0.2f;
		// Destruction waits for the damage animation to end.
		while(animSprite.isPlaying())
			yield return null;
		Destroy(gameObject);
	}
	
	public void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag == "Tir")
		{
			// Every hit pushes the enemy upward, whether or not it takes damage; the force is
			// scaled by the frame time.
			Body.AddForce(new Vector3(0, TirForce, 0) * Time.deltaTime);
			
			if(CanDamage == true)
			{
				animSprite.Play("CBM_Damage");
				Health -= DamageRate;
			}
			else
			{
				Vector3 ShowPos = other.transform.position;
				ShowPos.y = ShowPos.y+0.6f;
				Sound_Player.SendMessage("Jaraghe", ShowPos);
			}
			Destroy(other.gameObject);
		}
	}
	
	public void OnCollisionEnter (Collision collision)
	{
		if(collision.gameObject.tag == "DamWall")
			if(Die == false)
				StartCoroutine(Enemy_Die());
		
		if(collision.gameObject.tag == "Flower")
			if(Die == false)
		{
			Sound_Player.SendMessage("Enemy1GrundedSnd");
			Game_Controler.SendMessage("Show_Score_Negativ", new Vector3(transform.position.x+1.0f,transform.position.y,transform.position.z-5.0f));
			Game_Controler.SendMessage("Show_Score_Negativ", new Vector3(transform.position.x,transform.position.y+1.0f,transform.position.z-5.0f));
			// Landing on a Flower raises the shared GameControler.Health by 2 and shows two
			// negative-score popups.
			GameControler.Health += 2;
			StartCoroutine(Enemy_Die());
		}
	}
	
	public void OnTriggerStay (Collider other2)
	{
		if(Die)	return;
		if(other2.gameObject.tag == "Trigger")
			if(CanDamage == true)
				Health -= 1;
		
		if(other2.gameObject.tag == "DamAllEnemy")
			if(Die == false)
		{
			Sound_Player.SendMessage("Enemy1DieSnd");
			StartCoroutine(Enemy_Die());
		}
	}
	
	public void Awake ()
	{
		// The sprite is taken from the same object on Awake, which replaces any value set in the
		// Inspector.
		animSprite = GetComponent<tk2dAnimatedSprite>();
	}
}
