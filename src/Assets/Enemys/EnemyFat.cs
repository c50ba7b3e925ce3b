/*
 * Drives a floating enemy that swells as it takes damage. Start keeps it inert for FirstWait
 * seconds and then counts it in GameControler.Enemys. Update then applies drift, speed caps and
 * the play-area pushback each frame, while the trigger and collision callbacks lower Health and
 * grow FatFactor. Update turns Health below 1 into a scored death that drops coins; walls, the
 * Flower and DamAllEnemy kill it through Enemy_Die directly. Push, ConvertState and Die are shared
 * flags that keep the push, convert and death clips from being replaced by the idle loop or by
 * each other.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyFat : MonoBehaviour 
{

public tk2dAnimatedSprite animSprite;
/// <summary>
/// Uniform x/y scale of the sprite. It starts from the spawn scale and is written into the
/// transform every live frame, so growing the enemy only needs a change to this value.
/// </summary>
private float FatFactor;
private bool DamPlayer = false;
/// <summary>
/// Set once FatFactor reaches its cap. It switches every animation to the "2" variants and is never
/// cleared.
/// </summary>
private bool FatState;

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

public Collider Trigger;

private float MaxSpeed = -2.5f;

private bool Signal;

private GameObject Game_Controler;
private GameObject Sound_Player;

private bool ConvertState;


void Awake()
{
// Taken in Awake so the sprite reference exists before Start runs.
Main();
}

public IEnumerator Start () 
{
Game_Controler = GameObject.Find("GameControler");
Sound_Player = GameObject.Find("SoundPlayer");

FatFactor=transform.localScale.x;
  Signal = false;

    // Both colliders stay off until FirstWait passes, so nothing can hit the enemy while it
    // spawns. Signal keeps Update idle for the same span.
    Trigger.enabled = false;
    GetComponent<Collider>().enabled = false;



yield return new WaitForSeconds(FirstWait);
        
    GetComponent<Collider>().enabled = true;
    Trigger.enabled = true;
    Signal = true;

// Counted only after the wait; Enemy_Die subtracts it again.
GameControler.Enemys+=1;
yield return new WaitForSeconds(0.2f);


}

/// <summary>
/// Packs the spawn settings into one vector: x is the constant vertical force, y and z are the
/// horizontal bounds, and w is the starting health.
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

// While the time bonus is shown, velocity is cut to a quarter every frame, and TimeBack clears the
// flag one second later.
if(GameControler.TimeBonusShow == true)
{
  GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity / 4;
  StartCoroutine(TimeBack());
}

//-------------------------------------------

if(Die == false)
{
   // Applies FatFactor to x and y in two separate writes; z keeps its original scale.
   Vector3 scale = transform.localScale;
   scale.x = FatFactor;
   transform.localScale = scale;
  scale = transform.localScale;
  scale.y = FatFactor;
  transform.localScale = scale;
}

// Dividing by 1.7 each frame bleeds spin off quickly, and the constant force supplies the steady
// drift set by Force_X and Force_Y.
GetComponent<Rigidbody>().angularVelocity = (GetComponent<Rigidbody>().angularVelocity / 1.7f); 
GetComponent<Rigidbody>().AddForce(new Vector3(Force_X, Force_Y, 0));


Vector3 euler = transform.eulerAngles;
// Tilts toward an angle proportional to horizontal speed, steeper when fatter. For example,
// FatFactor 2 and a velocity.x of -1 give a target of -36 degrees.
euler.z = Mathf.LerpAngle(transform.eulerAngles.z, GetComponent<Rigidbody>().velocity.x * (30+(FatFactor*3)) , Time.deltaTime * 2);
transform.eulerAngles = euler;

if(GetComponent<Rigidbody>().velocity.x != 0)
 {
  // Eases horizontal speed toward zero each frame, so sideways pushes from hits fade out.
  float x = Mathf.Lerp(GetComponent<Rigidbody>().velocity.x , 0 , Time.deltaTime * 1);
  Vector3 vel = GetComponent<Rigidbody>().velocity;
  vel.x = x;
  GetComponent<Rigidbody>().velocity = vel;
  }

 // Speed caps. Falling faster than 2.5 resets velocity.y to -2.4, and horizontal speed beyond 2.5
 // in either direction resets to 2.4 with the same sign.
 if(!(GetComponent<Rigidbody>().velocity.y >= MaxSpeed))     {Vector3 vel = GetComponent<Rigidbody>().velocity; vel.y = MaxSpeed + 0.1f; GetComponent<Rigidbody>().velocity = vel;}
 if(!(GetComponent<Rigidbody>().velocity.x >= 0)) {if(!(GetComponent<Rigidbody>().velocity.x >= MaxSpeed)) {Vector3 vel = GetComponent<Rigidbody>().velocity; vel.x = MaxSpeed + 0.1f; GetComponent<Rigidbody>().velocity = vel;}}
 if(!(GetComponent<Rigidbody>().velocity.x <= 0)) {if(!(GetComponent<Rigidbody>().velocity.x <= Mathf.Abs(MaxSpeed))) {Vector3 vel = GetComponent<Rigidbody>().velocity; vel.x = Mathf.Abs(MaxSpeed) -0.1f; GetComponent<Rigidbody>().velocity = vel;}}
 

 
  // Active latches once the body has been above Max_Y and then stays set, which turns on the
  // bounds below.
  if(!(GetComponent<Rigidbody>().position.y <= Max_Y)) Active = true;
 
 
    if(Active == true)
      {
         // Near the top the enemy is nudged down by 0.1 per frame until it falls at 1 unit/s. Left
         // of Min_X+0.5 or right of Max_X-0.5, it gains 0.5 per frame toward the inside, up to 1
         // unit/s.
         if(!(GetComponent<Rigidbody>().position.y <= (Max_Y - 0.2f) )) {if(!(GetComponent<Rigidbody>().velocity.y <= -1)) {Vector3 vel = GetComponent<Rigidbody>().velocity; vel.y-= 0.1f; GetComponent<Rigidbody>().velocity = vel;}}
       
       if(!(GetComponent<Rigidbody>().position.x >= (Min_X + 0.5f) )) {if(!(GetComponent<Rigidbody>().velocity.x >= 1)) {Vector3 vel = GetComponent<Rigidbody>().velocity; vel.x+= 0.5f; GetComponent<Rigidbody>().velocity = vel;}}
       if(!(GetComponent<Rigidbody>().position.x <= (Max_X - 0.5f) )) {if(!(GetComponent<Rigidbody>().velocity.x <= -1)) {Vector3 vel = GetComponent<Rigidbody>().velocity; vel.x-= 0.5f; GetComponent<Rigidbody>().velocity = vel;}} 
       
         } //Limit_X   
 

//-------------------------------------------
///Sprite Death
if(Die == false)
     {           
            // Health below 1 plays a sound, shows the 500 score and drops five coins around the
            // body. Enemy_Die sets Die before its first yield, so this block runs only once.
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
    
  // While the push clip plays, the idle picker is skipped so it cannot replace that clip.
  if(Push == true) return;
      
      
            
 if(Anim ==false) //Idle Rander
      {
        // Integer Random.Range excludes 6, so Rand is 0 to 5: idle plays five times in six and
        // pelk once.
        Rand = Random.Range(0,6);
        }
        
       if(Rand < 5 && Anim ==false) 
        { 
        if(FatState == false) animSprite.Play("EFA_idle");
             else if(FatState == true) animSprite.Play("EFA_idle2");     
             Anim =true;     
        }
        
      if(Rand == 5  && Anim ==false) 
        {
        if(FatState == false) animSprite.Play("EFA_pelk");
             else if(FatState == true) animSprite.Play("EFA_pelk2");
             Anim =true;     
        }
         
       // A new idle choice is made only after the current clip finishes.
       if( animSprite.isPlaying() == false) Anim =false;
       
 ///-------------------------------------------     
       
}

public IEnumerator TimeBack()
{
// Ends the time-bonus slowdown one second after it starts.
yield return new WaitForSeconds(1);
GameControler.TimeBonusShow = false;
}

public IEnumerator Enemy_Push()
{
// Ignored while already pushing, converting or dead, so a hit never cuts the convert or death clip
// short.
if(Push == false && ConvertState == false && Die == false)
{
Push = true;
   if(FatState == false) animSprite.Play("EFA_push1");
       else if(FatState == true) animSprite.Play("EFA_push2");
       while(animSprite.isPlaying()) yield return null;
       Push = false;
       }
}

public IEnumerator Enemy_Die()
{
       // Die is set and the counter lowered before the first yield, so later checks in the same
       // frame already see the enemy as dead.
       Die = true;
     GameControler.Enemys-=1;
   animSprite.Play("EFA_die");
   transform.localScale = transform.localScale * 1.2f;
   // Layer 13 and a smaller trigger collider stop it from colliding while the death clip plays.
   // The object is destroyed once the clip ends.
   gameObject.layer=13;
   
   GetComponent<Collider>().isTrigger = true;
	(GetComponent<Collider>() as SphereCollider).radius = 0.3f;
 	while(animSprite.isPlaying()) yield return null;
  Destroy (gameObject);
}

public IEnumerator Convert()
{
ConvertState = true;

// After conversion the rigidbody keeps a drag of 0.5.
GetComponent<Rigidbody>().drag = 0.5f;

animSprite.Play("EFA_convert");
       while(animSprite.isPlaying()) yield return null;
       
       ConvertState = false;
    
}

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
// enemy. The sound chosen depends on whether Health was 1 or 2 before the increase.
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


public void OnTriggerEnter(Collider other2) 
{

       
  // The first trigger contact with the Player tags this object "Hendone"; any trigger entered
  // after that retags it "Untagged".
  if(DamPlayer == true)
  {
  gameObject.tag = "Untagged";
  }
  else
  {
  if(other2.gameObject.tag == "Player")
  {
DamPlayer = true;
gameObject.tag = "Hendone";
  }}



if(other2.gameObject.tag == "Tir")
  {
     // With the default Health of 100 and DamageRate of 50, two hits bring Health to 0, and the
     // next Update runs the death. The bullet is destroyed here.
     Health -= DamageRate;
     GetComponent<Rigidbody>().AddForce(Vector3.up * TirForce * Time.deltaTime);
     
     Destroy (other2.gameObject);

     StartCoroutine(Enemy_Push());
     
     // Each hit grows FatFactor by 0.13 and mass by 0.03 until the 6.2 cap. A hit at the cap
     // switches to the fat state once and plays the conversion.
     if(FatFactor < 6.2f) 
     {FatFactor +=0.13f;
     GetComponent<Rigidbody>().mass = GetComponent<Rigidbody>().mass + 0.03f;}
     
     else
     {
      if(FatState == false) 
      {
      FatState = true;
      StartCoroutine(Convert());
      }
     }
     
}}


public void OnTriggerStay(Collider other2)
{
        // Runs every physics step while overlapping. A "Trigger" collider drains 1 health per
        // step, retries the push and fattens the enemy by 0.007.
        if(Die == true) return;
        if(other2.gameObject.tag == "Trigger")
        {      
             StartCoroutine(Enemy_Push());
       	   Health -=1;

     if(FatFactor < 6.2f) 
     {
     FatFactor +=0.007f;
     GetComponent<Rigidbody>().mass = GetComponent<Rigidbody>().mass + 0.03f;
     }
     
     else
     {
     if(FatState == false) 
      {
      FatState = true;
      StartCoroutine(Convert());
      }
      }
       
      }
      
      // DamAllEnemy kills through Enemy_Die without the score and coins of a health death.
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
