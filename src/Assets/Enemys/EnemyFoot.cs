/*
 * Drives a floating enemy that stomps at intervals, shoving nearby balloons, and spins while held
 * in a "Trigger" area. Start keeps the body kinematic and its collider off for FirstWait seconds,
 * then counts it in GameControler.Enemys. Update applies drift, spin, speed caps and bounds,
 * schedules each stomp and picks idle clips. Hits and trigger areas lower Health, and Update turns
 * Health below 1 into a scored death with coins; walls, the Flower and DamAllEnemy call Enemy_Die
 * directly. FootEnabled, set by Foot for half a second, is the window in which OnTriggerStay can
 * shove balloons.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyFoot : MonoBehaviour 
{

public tk2dAnimatedSprite animSprite;

/// <summary>
/// Base number of seconds between stomps. Update adds a random 0 to 2 seconds each time.
/// </summary>
public float FootTimeRate = 3;
private float FootTime;
private bool FootEnabled;
/// <summary>
/// Spin speed in degrees per frame. It builds up in "Trigger" areas and decays in Update.
/// </summary>
private float Rot;
private bool Anim;
private int Rand=1;
private bool Push;
private bool Die=false;

public float Health =100;

public float FirstWait =0.1f;
public int DamageRate=50;
public int TirForce =4000;
public float Force_Y =-0.2f;
public float Force_X;
private float velocity;
public float Max_Y =3.19f;
public float Max_X =-5;
public float Min_X =5;
public bool Active;

private float MaxSpeed = -2.5f;

private bool Signal;

private GameObject Game_Controler;
private GameObject Sound_Player;


void Awake()
{
// Taken in Awake so the sprite reference exists before Start runs.
Main();
}

public IEnumerator Start () 
{
Game_Controler = GameObject.Find("GameControler");
Sound_Player = GameObject.Find("SoundPlayer");


  Signal = false;

    // Kinematic and without a collider during FirstWait, so the body neither falls nor collides
    // while spawning.
    GetComponent<Rigidbody>().isKinematic = true;
	GetComponent<Collider>().enabled = false;



yield return new WaitForSeconds(FirstWait);
        
    GetComponent<Collider>().enabled = true;
	GetComponent<Rigidbody>().isKinematic = false;
    Signal = true;
    
  // The first stomp comes 3 seconds after activation, regardless of FootTimeRate.
  FootTime = Time.time + 3;//Time to first Foot

GameControler.Enemys+=1;
yield return new WaitForSeconds(0.2f);
}

/// <summary>
/// Packs the spawn settings into one vector: x is the vertical force, y and z are the horizontal
/// bounds, and w is the health.
/// </summary>
public void AddOption(Vector4 Opt)
{
Force_Y = Opt.x;
Min_X = Opt.y;
Max_X = Opt.z;
Health = Opt.w;
}

public void Update () 
{

    if(!Signal) return;


    if(Time.timeScale == 0) return;


// While the time bonus is shown, velocity is quartered every frame until TimeBack clears the flag.
if(GameControler.TimeBonusShow == true)
{
  GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity / 4;
  StartCoroutine(TimeBack());
}

//-------------------------------------------

GetComponent<Rigidbody>().angularVelocity = (GetComponent<Rigidbody>().angularVelocity / 1.7f); 
GetComponent<Rigidbody>().AddForce(new Vector3(Force_X, Force_Y, 0));

Quaternion curEu;
    // Above 0.5, the body turns Rot degrees each frame; below that, it eases back to upright.
    if(Rot > 0.5f){curEu = Quaternion.Euler(0,0,Rot); GetComponent<Rigidbody>().MoveRotation( GetComponent<Rigidbody>().rotation * curEu);}
    else {transform.rotation = Quaternion.Slerp(GetComponent<Rigidbody>().rotation,Quaternion.Euler(new Vector3(0,0,0)),Time.deltaTime * 0.8f);}
     
    // Rot drops by 0.08 per frame, so a full 10 takes about 125 frames to decay.
    if(Rot > 0){Rot-=0.08f;}
    
 // Speed caps. Speed beyond 2.5 vertically downward, or horizontally in either direction, resets
 // to 2.4.
 if(!(GetComponent<Rigidbody>().velocity.y >= MaxSpeed))     {Vector3 vel = GetComponent<Rigidbody>().velocity; vel.y = MaxSpeed + 0.1f; GetComponent<Rigidbody>().velocity = vel;}
 if(!(GetComponent<Rigidbody>().velocity.x >= 0)) {if(!(GetComponent<Rigidbody>().velocity.x >= MaxSpeed)) {Vector3 vel = GetComponent<Rigidbody>().velocity; vel.x = MaxSpeed + 0.1f; GetComponent<Rigidbody>().velocity = vel;}}
 if(!(GetComponent<Rigidbody>().velocity.x <= 0)) {if(!(GetComponent<Rigidbody>().velocity.x <= Mathf.Abs(MaxSpeed))) {Vector3 vel = GetComponent<Rigidbody>().velocity; vel.x = Mathf.Abs(MaxSpeed) -0.1f; GetComponent<Rigidbody>().velocity = vel;}}
 

 
  // Active latches once the body rises above Max_Y and turns on the bounds pushback below.
  if(!(GetComponent<Rigidbody>().position.y <= Max_Y)) Active = true;
 
 
    if(Active == true)
      {
         // Nudges the body down near the top and back inside the Min_X/Max_X margins, up to 1
         // unit/s.
         if(!(GetComponent<Rigidbody>().position.y <= (Max_Y - 0.2f) )) {if(!(GetComponent<Rigidbody>().velocity.y <= -1)) {Vector3 vel = GetComponent<Rigidbody>().velocity; vel.y-= 0.1f; GetComponent<Rigidbody>().velocity = vel;}}
       
       if(!(GetComponent<Rigidbody>().position.x >= (Min_X + 0.5f) )) {if(!(GetComponent<Rigidbody>().velocity.x >= 1)) {Vector3 vel = GetComponent<Rigidbody>().velocity; vel.x+= 0.5f; GetComponent<Rigidbody>().velocity = vel;}}
       if(!(GetComponent<Rigidbody>().position.x <= (Max_X - 0.5f) )) {if(!(GetComponent<Rigidbody>().velocity.x <= -1)) {Vector3 vel = GetComponent<Rigidbody>().velocity; vel.x-= 0.5f; GetComponent<Rigidbody>().velocity = vel;}} 
       
         } //Limit_X  


//-------------------------------------------
///Sprite Death
if(Die == false)
     {           
            // Health below 1 plays a sound, shows the score and drops five coins. Die is set
            // synchronously, so this runs only once.
            if(Health < 1)
      {
         Sound_Player.SendMessage("EnemyDieBigSnd");
          Game_Controler.SendMessage("Show_Score500",new Vector3(transform.position.x ,transform.position.y , transform.position.z-5));
        Game_Controler.SendMessage("CoinCreator",new Vector3(transform.position.x ,transform.position.y , -1.212721f));
        Game_Controler.SendMessage("CoinCreator",new Vector3(transform.position.x+0.6f ,transform.position.y , -1.212721f));
        Game_Controler.SendMessage("CoinCreator",new Vector3(transform.position.x ,transform.position.y + 0.7f , -1.212721f));
        Game_Controler.SendMessage("CoinCreator",new Vector3(transform.position.x-0.4f ,transform.position.y , -1.212721f));
        Game_Controler.SendMessage("CoinCreator",new Vector3(transform.position.x ,transform.position.y - 0.6f , -1.212721f));
         StartCoroutine(Enemy_Die());
         }
      }
//-------------------------------------------

  if(Die == true) return;
  
  
  // Stomps fire even during a push. Each one starts Foot, plays the push clip, marks Anim so the
  // idle picker waits, and schedules the next stomp 3 to 5 seconds later at the default rate.
  if(Time.time <= FootTime) {} else {  StartCoroutine(Foot()); FootTime = Time.time + FootTimeRate + Random.Range(0,3);    animSprite.Play("EFO_push");Anim =true;  }
  
  if(Push == true) return;
      
      
            
 if(Anim ==false) //Idle Rander
      {
        // Rand is 0 to 4. Values 0–2 and 4 play idle and 3 plays pelk, so idle comes four times in
        // five.
        Rand = Random.Range(0,5);
        }
        
       if(Rand < 3 && Anim ==false) 
        { 
             animSprite.Play("EFO_idle");    
             Anim =true;     
        }
        
      if(Rand == 3  && Anim ==false) 
        {
                animSprite.Play("EFO_pelk");
             Anim =true;     
        }
           if(Rand == 4  && Anim ==false) 
        {
                animSprite.Play("EFO_idle");
             Anim =true;     
        }
         
       // A new idle choice is made only after the current clip ends.
       if( animSprite.isPlaying() == false) Anim =false;
       
 ///-------------------------------------------     
       

    
}

public IEnumerator Foot()
{
// Plays the object's legacy Animation clip and opens a half-second window in which overlapping
// balloons are shoved.
GetComponent<Animation>().Play();
FootEnabled =true;
Sound_Player.SendMessage("EnemyFoot");
yield return new WaitForSeconds(0.5f);
FootEnabled =false;
}

public IEnumerator TimeBack()
{
yield return new WaitForSeconds(1);
GameControler.TimeBonusShow = false;
}

public IEnumerator Enemy_Push()
{
// Ignored while pushing or dead, so the death clip is not replaced.
if(Push == false && Die == false)
{
Push = true;
animSprite.Play("EFO_push");
       while(animSprite.isPlaying()) yield return null;
       Push = false;
       }
}

public IEnumerator Enemy_Die()
{
       Die = true;
     GameControler.Enemys-=1;
        // Retagged "DamAreaE" and turned into a trigger with a 0.28 radius while the death clip
        // plays; it is destroyed after the clip.
        gameObject.tag = "DamAreaE";
   animSprite.Play("EFO_die");
   transform.localScale = transform.localScale * 1.3f;

	GetComponent<Collider>().isTrigger = true;
	(GetComponent<Collider>() as SphereCollider).radius = 0.28f;
      while(animSprite.isPlaying()) yield return null;
  Destroy (gameObject);
}

public void OnTriggerEnter(Collider other) 
{
  if(other.gameObject.tag == "Tir")
  {
     // With defaults of 100 Health and DamageRate 50, two hits reach 0. Unlike the fat enemy, hits
     // do not change its size.
     Health -= DamageRate;
     GetComponent<Rigidbody>().AddForce(Vector3.up * TirForce * Time.deltaTime);
     
     Destroy (other.gameObject);

     StartCoroutine(Enemy_Push());
}}

public void OnCollisionEnter(Collision collision) 
{

    //Destroy Wall Fire
    if(collision.gameObject.tag == "DamWall")
    {
    // A wall kill gives no score or coins.
    if(Die == false) StartCoroutine(Enemy_Die());
    }
    
    if(collision.gameObject.tag == "Flower")
    {
      if(Die == false)
      {
      
// Reaching the Flower raises GameControler.Health by 2, shows two negative scores and kills the
// enemy. The sound depends on whether Health was 1 or 2 beforehand.
if(GameControler.Health == 2 || GameControler.Health == 1)Sound_Player.SendMessage("Enemy1GrundedSnd2");
    else Sound_Player.SendMessage("Enemy1GrundedSnd");
        //Score
        Game_Controler.SendMessage("Show_Score_Negativ",new Vector3(transform.position.x+1 ,transform.position.y , transform.position.z-5));
        Game_Controler.SendMessage("Show_Score_Negativ",new Vector3(transform.position.x ,transform.position.y+1, transform.position.z-5));
        Sound_Player.SendMessage("CircleFx",new Vector3(transform.position.x ,transform.position.y , transform.position.z+1));
        GameControler.Health += 2;
        StartCoroutine(Enemy_Die());
    }
    }
}

public void OnTriggerStay(Collider other2)
{
        if(Die == true) return;
        if(other2.gameObject.tag == "Trigger")
        {      
       	   Health -=1;
       	   // Each step inside a "Trigger" drains 1 health and adds 0.2 spin, until Rot reaches 10.
       	   if(Rot < 10)Rot+=0.2f;
      }
        
        // During a stomp, any "baloon" object that is not another EnemyFoot gets a 0.125 impulse
        // directed away from a point 2 units above this enemy. The impulse is applied at this
        // enemy's position.
        if(FootEnabled == true && other2.gameObject.tag == "baloon" && other2.gameObject.name != "EnemyFoot" && other2.gameObject.name != "EnemyFoot(Clone)")
     {
        Vector3 forceDirection = other2.transform.position - new Vector3(transform.position.x, transform.position.y + 2,transform.position.z);
        other2.GetComponent<Rigidbody>().AddForceAtPosition(forceDirection.normalized / 8, transform.position,ForceMode.Impulse);
        }
        
     // DamAllEnemy kills through Enemy_Die without giving coins.
     if(other2.gameObject.tag == "DamAllEnemy") 
      { 
      if(Die == false) {
      		Sound_Player.SendMessage("EnemyDieBigSnd");
	   StartCoroutine(Enemy_Die());
     }     
}
}

public void Main()
{
animSprite = GetComponent<tk2dAnimatedSprite>();
}
}
