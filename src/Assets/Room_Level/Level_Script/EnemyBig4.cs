/*
 * Drives a large enemy with the same opening wait, sway, speed limits and boundary nudges as
 * EnemyBig, plus a per-frame easing of horizontal speed toward zero. Death from Health below 1 or
 * from DamAllEnemy is staged: Enemy_Die sets Die, stops horizontal motion, and plays a lead-in
 * clip and then a loop. When the lead-in ends, Toop waits 0.6 s, then sends the count decrement,
 * sound, 500 score and coins and destroys the object. DamWall and Flower collisions use DieFlower
 * instead, which skips score and coins. Update returns as soon as Die is set, so no movement,
 * clamping or idle animation runs during either death.
 */
using UnityEngine;
[System.Serializable]
public class EnemyBig4 : MonoBehaviour
{
    public tk2dAnimatedSprite animSprite;
    public Transform Player;
    private bool Anim;
    private int Rand = 1;
    private bool Push;
    /// <summary>
    /// Set by Enemy_Die or DieFlower; Update stops at once while it is set, and the hit handlers
    /// check it so that a death starts only once.
    /// </summary>
    private bool Die;
    public float Health = 100;
    public float FirstWait = 1.0f;
    public int DamageRate = 50;
    public int TirForce = 4000;
    public float Force_Y = -0.1f;
    public float Force_X;
    private float Sin_change;
    private float Sin;
    private float velocity = 0.0f;
    private float Sin_Min = -0.5f;
    public float Sin_Max = 0.5f;
    public float Sin_Speed = 1.0f;
    public float Max_Y = 3.19f;
    public float Max_X;
    public float Min_X;
    public bool Active;
    private int SinSave = 1;
    private float MaxSpeed = -2;
    /// <summary>
    /// False until FirstWait has passed; Update does nothing until then.
    /// </summary>
    private bool Signal;
    private GameObject Game_Controler;
    private GameObject Sound_Player;
    private Rigidbody Body;
	void Awake ()
	{
	    animSprite = GetComponent<tk2dAnimatedSprite>();
	}
	public System.Collections.IEnumerator Start ()
	{
        Game_Controler = GameObject.Find("GameControler");
        Sound_Player = GameObject.Find("SoundPlayer");
        Body = GetComponent<Rigidbody>();
        Signal = false;
        // The collider stays off during the opening wait, so the enemy cannot be hit before Update
        // starts.
        GetComponent<Collider>().enabled = false;
        yield return new WaitForSeconds(FirstWait);
        GetComponent<Collider>().enabled = true;
        Signal = true;
        // Counted only after the wait; Toop or DieFlower subtracts it again.
        GameControler.Enemys++;
        yield return new WaitForSeconds(0.2f);
	}
    public void AddOption(Vector4 Opt)
    {
        // x is the constant vertical force, y and z the horizontal bounds, w the starting health.
        Force_Y = Opt.x;
        Min_X = Opt.y;
        Max_X = Opt.z;
        Health = Opt.w;
    }
	public void Update ()
	{
        // Checked first, so a dying enemy gets no forces, clamps or idle clips, and the velocity
        // Enemy_Die sets is left to the physics engine.
        if (Die == true) { return; }
        if (!Signal) { return; }
        if (Time.timeScale == 0) { return; }
        if (Sin_Speed != 0)
        {
            // Sin reverses within 0.1 of each end, about -0.4 and 0.4, because SmoothDamp only
            // approaches its target.
            if (Sin < Sin_Min + 0.1f) { Sin_change = 0; }
            if (Sin > Sin_Max - 0.1f) { Sin_change = 1; }
            if (Sin_change == 0) { Sin = Mathf.SmoothDamp(Sin, Sin_Max, ref velocity, Sin_Speed); }
            if (Sin_change == 1) { Sin = Mathf.SmoothDamp(Sin, Sin_Min, ref velocity, Sin_Speed); }
            Vector3 bodyPosition = Body.position;
            // For example, Sin 0.4 at 0.02 s shifts x by 0.008, or about 0.0027 while SinSave is
            // 3.
            bodyPosition.x += Sin / SinSave * Time.deltaTime;
            Body.position = bodyPosition;
        }
        if (GameControler.TimeBonusShow == true)
        {
            // Repeats every frame while the shared flag is set, quartering velocity each time and
            // starting another TimeBack. The first TimeBack to finish clears the flag.
            Body.velocity = Body.velocity / 4;
            SinSave = 3;
            StartCoroutine(TimeBack());
        }        
        else
        {
            SinSave = 1;
        }
        // Spin is damped by a factor of 1.7 each frame.
        Body.angularVelocity = Body.angularVelocity / 1.7f;
        Body.AddForce (new Vector3(Force_X, Force_Y, 0));
        // Eases horizontal speed toward zero by a fraction deltaTime of itself; for example, 1.5
        // at 0.02 s becomes 1.47, so sideways pushes fade out.
        if (Body.velocity.x != 0)
        {
            Vector3 bodyVelocity = Body.velocity;
            bodyVelocity.x = Mathf.Lerp(Body.velocity.x, 0, Time.deltaTime * 1);
            Body.velocity = bodyVelocity;
        }
        // Clamps to just inside ±2: -3 becomes -1.9 vertically; horizontally, -3 becomes -1.9 and
        // 2.5 becomes 1.9.
        if (Body.velocity.y < MaxSpeed)
        {
            Vector3 bodyVelocity = Body.velocity;
            bodyVelocity.y = MaxSpeed + 0.1f;
            Body.velocity = bodyVelocity;
        }
        if (Body.velocity.x < 0)
        {
            if (Body.velocity.x < MaxSpeed)
            {
                Vector3 bodyVelocity = Body.velocity;
                bodyVelocity.x = MaxSpeed + 0.1f;
                Body.velocity = bodyVelocity;
            }
        }
        if (Body.velocity.x > 0)
        {
            if (Body.velocity.x > Mathf.Abs(MaxSpeed))
            {
                Vector3 bodyVelocity = Body.velocity;
                bodyVelocity.x = Mathf.Abs(MaxSpeed) - 0.1f;
                Body.velocity = bodyVelocity;
            }
        }
        // Latched once the enemy is above Max_Y; this class never clears it.
        if (Body.position.y > Max_Y)
        {
            Active = true;
        }
        if (Active == true)
        {
            // Near the ceiling, vertical speed drops by 0.1 per frame down to -1. Within 0.5 of
            // Min_X or Max_X, horizontal speed is nudged 0.5 per frame toward the middle until it
            // reaches 1 in that direction.
            if (Body.position.y > Max_Y - 0.2f)
            {
                if (Body.velocity.y > -1)
                {
                    Vector3 bodyVelocity = Body.velocity;
                    bodyVelocity.y -= 0.1f;
                    Body.velocity = bodyVelocity;
                }
            }
            if (Body.position.x < Min_X + 0.5f)
            {
                if (Body.velocity.x < 1)
                {
                    Vector3 bodyVelocity = Body.velocity;
                    bodyVelocity.x += 0.5f;
                    Body.velocity = bodyVelocity;
                }
            }
            if (Body.position.x > Max_X - 0.5f)
            {
                if (Body.velocity.x > -1)
                {
                    Vector3 bodyVelocity = Body.velocity;
                    bodyVelocity.x -= 0.5f;
                    Body.velocity = bodyVelocity;
                }
            }
        }
        if (Die == false)
        {
            // Health below 1 starts the staged death; the rewards come later from Toop.
            if (Health < 1) { StartCoroutine(Enemy_Die()); }
        }
        if (Die == true) { return; }
        if (Push == true) { return; }
        // Range(0, 5) yields 0 to 4, so idle plays with chance 3/5 and each other clip with chance
        // 1/5.
        if (Anim == false) { Rand = UnityEngine.Random.Range(0, 5); }
        if (Rand < 3) {
            if (Anim == false)
            {
                animSprite.Play ("E1_Idle");
                Anim = true;
            }
        }
        if (Rand == 3) {
            if (Anim == false)
            {
                animSprite.Play ("E1_Pelk");
                Anim = true;
            }
        }
        if (Rand == 4) {
            if (Anim == false)
            {
                animSprite.Play ("E1_Look");
                Anim = true;
            }
        }
        // When the chosen clip ends, Anim clears and the next frame draws again.
        if (!animSprite.isPlaying ())
        {
            Anim = false;
        }
	}
    public System.Collections.IEnumerator TimeBack()
    {
        yield return new WaitForSeconds(1);
        GameControler.TimeBonusShow = false;
    }
	public System.Collections.IEnumerator Enemy_Push ()
	{
        // The guard keeps per-step calls from OnTriggerStay from restarting the E1_Wind clip.
        if (Push == false && Die == false)
        {
            Push = true;
            animSprite.Play("E1_Wind");
            while (animSprite.isPlaying())
                yield return null;
            Push = false;
        }
	}
    public System.Collections.IEnumerator Toop()
    {
        // Starts after the lead-in clip has ended; the loop clip keeps playing during this wait.
        yield return new WaitForSeconds(0.6f);
        animSprite.Play("E1_Die");
        // The enemy count change and all rewards happen here, not in Enemy_Die.
        GameControler.Enemys--;
        Sound_Player.SendMessage("EnemyDieBigSnd");
        Game_Controler.SendMessage("Show_Score500", new Vector3(transform.position.x, transform.position.y, transform.position.z - 5));
        Game_Controler.SendMessage("CoinCreator", new Vector3(transform.position.x, transform.position.y, -1.212721f));
        Game_Controler.SendMessage("CoinCreator", new Vector3(transform.position.x + 0.6f, transform.position.y, -1.212721f));
        Game_Controler.SendMessage("CoinCreator", new Vector3(transform.position.x, transform.position.y + 0.7f, -1.212721f));
        Game_Controler.SendMessage("CoinCreator", new Vector3(transform.position.x - 0.4f, transform.position.y, -1.212721f));
        Game_Controler.SendMessage("CoinCreator", new Vector3(transform.position.x, transform.position.y - 0.6f, -1.212721f));
        // The object is destroyed only after the final clip ends.
        while (animSprite.isPlaying())
            yield return null;
        Destroy(gameObject);
    }
	public System.Collections.IEnumerator Enemy_Die ()
	{
        Die = true;
        animSprite.Play("E1_Toop_Shodan");
        // Leaves the body rising at 0.35 with no horizontal speed and clears both drift forces.
        Vector3 bodyVelocity = Body.velocity;
        bodyVelocity.y = 0.35f;
        Body.velocity = bodyVelocity;
        int c = 0;
        Vector3 d = Body.velocity;
        d.x = c;
        Body.velocity = d;
        Max_Y += 5;
        Force_X = 0;
        Force_Y = 0;
        // Waits out the lead-in clip before switching to the loop and handing over to Toop.
        while (animSprite.isPlaying())
            yield return null;
        animSprite.Play("E1_Toop_Loop");
        StartCoroutine(Toop());    
	}
    public System.Collections.IEnumerator DieFlower()
    {
        // Immediate death with sound but no score or coins, used by the DamWall and Flower
        // collisions.
        Die = true;
        animSprite.Play("E1_Die");
        GameControler.Enemys--;
        Sound_Player.SendMessage("EnemyDieBigSnd");
        while (animSprite.isPlaying())
            yield return null;
        Destroy(gameObject);       
    }
	public void OnTriggerEnter (Collider other)
    {
        if (other.gameObject.tag == ("Tir"))
        {
            // At 100 health and 50 per hit, two hits bring Health to 0. The upward force is
            // TirForce scaled by deltaTime; for example, 4000 × 0.02 = 80.
            Health -= DamageRate;
            Body.AddForce(new Vector3(0, TirForce, 0) * Time.deltaTime);
            Destroy(other.gameObject);
            StartCoroutine(Enemy_Push()); 
        }
	}
    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == ("DamWall"))
        {
            if (Die == false)
            {
                StartCoroutine(DieFlower());
            }
        }
        if (collision.gameObject.tag == ("Flower"))
        {
            if (Die == false)
            {
                // The sound depends on whether GameControler.Health is 1 or 2. Two negative score
                // popups and an effect follow, then GameControler.Health is raised by 2 and
                // DieFlower runs.
                if (GameControler.Health == 2 || GameControler.Health == 1) { Sound_Player.SendMessage("Enemy1GrundedSnd2"); }
                else { Sound_Player.SendMessage("Enemy1GrundedSnd"); }
                Game_Controler.SendMessage("Show_Score_Negativ", new Vector3(transform.position.x + 1, transform.position.y, transform.position.z - 5));
                Game_Controler.SendMessage("Show_Score_Negativ", new Vector3(transform.position.x, transform.position.y + 1, transform.position.z - 5));
                Sound_Player.SendMessage("CircleFx", new Vector3(transform.position.x, transform.position.y, transform.position.z + 1));
                GameControler.Health += 2;
                StartCoroutine(DieFlower());
            }
        }
    }
	public void OnTriggerStay (Collider other2)
    {
        if (Die == true) { return; }
        if (other2.gameObject.tag == ("Trigger"))
        {
            StartCoroutine(Enemy_Push());
            // Loses 1 health per physics step while overlapping a Trigger.
            Health -= 1;
        }
        if (other2.gameObject.tag == ("DamAllEnemy"))
        {
            if (Die == false)
            {
                // Starts the staged death, whose Toop step also sends the 500 score and coins.
                Sound_Player.SendMessage("EnemyDieBigSnd");
                StartCoroutine(Enemy_Die());
            }
        }
    }
}
