/*
 * Drives a physics-based flying enemy. Start hides its collider for FirstWait seconds, then sets
 * Signal and adds one to GameControler.Enemys; Update does nothing before that. Each frame Update
 * pushes the Rigidbody with Force_X and Force_Y, caps its speed, nudges it back inside the Min/Max
 * bounds, and arms the Trigger child once the body dips below TriggerDistance. Hits from "Tir"
 * objects and overlap with "Trigger" drain Health. When Health falls below 1, or on a "DamWall",
 * "Flower" or "DamAllEnemy" contact, Enemy_Die sets Die, takes one off the count and floats the
 * enemy up until it is destroyed.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Safine : MonoBehaviour
{
    public float Xspeed = 3f;
    public float Health = 100f;
    public float FirstWait = 0.1f;
    /// <summary>
    /// Subtracted from Health on each Tir hit. With the default Health of 100, two hits bring it to
    /// 0, and the next Update starts the death sequence.
    /// </summary>
    public int DamageRate = 50;
    /// <summary>
    /// Upward force applied on a Tir hit, multiplied by Time.deltaTime; at 60 frames per second,
    /// 4000 becomes about 67.
    /// </summary>
    public int TirForce = 4000;
    public GameObject Trigger;
    public float Force_Y = -0.15f;
    public float Force_X;
    public float Max_Y = 3.19f;
    public float Min_Y = 1f;
    /// <summary>
    /// Update adds -0.5 to x velocity per frame once x passes Max_X - 0.5, and +0.5 once x is below
    /// Min_X + 0.5. AddOption can overwrite both bounds.
    /// </summary>
    public float Max_X = -5f;
    public float Min_X = 5f;
    /// <summary>
    /// The first time Body's y drops below this, Update starts ShowTrigger, which enables Trigger
    /// half a second later.
    /// </summary>
    public float TriggerDistance = 3.5f;
    private GameObject _Player;
    private int Rand = 1;

    private bool Push;
    private bool Die;
    private float velocity;
    /// <summary>
    /// Update caps downward and leftward velocity at -2.4 and rightward velocity at 2.4, each 0.1
    /// inside this limit's magnitude.
    /// </summary>
    private float MaxSpeed = -2.5f;
    private bool Signal;
    private GameObject Game_Controler;
    private GameObject Sound_Player;
    private bool Active;
    private Rigidbody Body;

    IEnumerator Start()
    {
        Game_Controler = GameObject.Find("GameControler");
        Sound_Player = GameObject.Find("SoundPlayer");
        _Player = GameObject.Find("Player");
        Body = GetComponent<Rigidbody>();
        Signal = false;
        // The collider stays off during FirstWait, so no hit or contact can arrive before Signal
        // lets Update run.
        GetComponent<Collider>().enabled = false;
        yield return new WaitForSeconds(FirstWait);
        GetComponent<Collider>().enabled = true;
        Signal = true;
        GameControler.Enemys++;
        yield return new WaitForSeconds(0.2f);
    }

    /// <summary>
    /// Unpacks spawn settings: x goes to Force_Y, y to Min_X, z to Max_X and w to Health.
    /// </summary>
    public void AddOption(Vector4 Opt)
    {
        Force_Y = Opt.x;
        Min_X = Opt.y;
        Max_X = Opt.z;
        Health = Opt.w;
    }

    void Update()
    {
        if (Signal == false) return;
        if (Time.timeScale == 0) return;
        if (Die == true) return;

        // While the flag stays set, each frame quarters the velocity and starts another TimeBack,
        // so the flag clears one second after it was first seen.
        if (GameControler.TimeBonusShow == true)
        {
            Body.velocity = Body.velocity / 4;
            StartCoroutine(TimeBack());
        }
        Body.angularVelocity = Body.angularVelocity / 1.9f;

        Body.AddForce(new Vector3(Force_X, Force_Y, 0));

        Vector3 vel;
        // Example: a y velocity of -3 is below MaxSpeed (-2.5) and is reset to -2.4. The x checks
        // apply the same cap on each side by sign.
        if (!(Body.velocity.y >= MaxSpeed)) { vel = Body.velocity; vel.y = MaxSpeed + 0.1f; Body.velocity = vel; }
        if (!(Body.velocity.x >= 0))
        {
            if (!(Body.velocity.x >= MaxSpeed)) { vel = Body.velocity; vel.x = MaxSpeed + 0.1f; Body.velocity = vel; }
        }
        if (!(Body.velocity.x <= 0))
        {
            if (!(Body.velocity.x <= Mathf.Abs(MaxSpeed))) { vel = Body.velocity; vel.x = Mathf.Abs(MaxSpeed) - 0.1f; Body.velocity = vel; }
        }
        if (!(Body.position.y >= TriggerDistance) && Active == false)
        {
            Active = true;
            StartCoroutine(ShowTrigger());
        }

        // Soft vertical bounds: above Max_Y - 0.2 (2.99 by default), y velocity drops 0.05 per
        // frame until it reaches -1. Below Min_Y it rises the same way, up to 1.
        if (!(Body.position.y <= Max_Y - 0.2f))
        {
            if (!(Body.velocity.y <= -1)) { vel = Body.velocity; vel.y -= 0.05f; Body.velocity = vel; }
        }
        if (!(Body.position.y >= Min_Y))
        {
            if (!(Body.velocity.y >= 1)) { vel = Body.velocity; vel.y += 0.05f; Body.velocity = vel; }
        }

        if (!(Body.position.x >= Min_X + 0.5f))
        {
            if (!(Body.velocity.x >= 1)) { vel = Body.velocity; vel.x += 0.5f; Body.velocity = vel; }
        }
        if (!(Body.position.x <= Max_X - 0.5f))
        {
            if (!(Body.velocity.x <= -1)) { vel = Body.velocity; vel.x -= 0.5f; Body.velocity = vel; }
        }

        // Force_X only changes when x is outside -3 to 3, and keeps its last value in between, so
        // the body swings back and forth with strength Xspeed.
        if (!(Body.position.x >= -3)) Force_X = 1 * Xspeed;
        if (!(Body.position.x <= 3)) Force_X = -1 * Xspeed;

        // StartCoroutine runs Enemy_Die at once up to its first yield, which sets Die, so the
        // sound, score and coins are granted only once.
        if (Die == false && !(Health >= 1))
        {
            Sound_Player.SendMessage("Enemy1DieSnd");

            Game_Controler.SendMessage("Show_Score500", new Vector3(transform.position.x, transform.position.y, transform.position.z - 5));

            // Five coins in a spread around the enemy, all at the same fixed z.
            Game_Controler.SendMessage("CoinCreator", new Vector3(transform.position.x, transform.position.y, -1.212721f));
            Game_Controler.SendMessage("CoinCreator", new Vector3(transform.position.x + 0.6f, transform.position.y, -1.212721f));
            Game_Controler.SendMessage("CoinCreator", new Vector3(transform.position.x, transform.position.y + 0.7f, -1.212721f));
            Game_Controler.SendMessage("CoinCreator", new Vector3(transform.position.x - 0.4f, transform.position.y, -1.212721f));
            Game_Controler.SendMessage("CoinCreator", new Vector3(transform.position.x, transform.position.y - 0.6f, -1.212721f));

            StartCoroutine(Enemy_Die());
        }
    }

    IEnumerator ShowTrigger()
    {
        yield return new WaitForSeconds(0.5f);
        Trigger.SetActive(true);
    }

    IEnumerator TimeBack()
    {
        yield return new WaitForSeconds(1f);
        GameControler.TimeBonusShow = false;
    }

    IEnumerator Enemy_Die()
    {
        // Several callbacks can start this coroutine; only the first run takes the enemy off the
        // count.
        if (Die == true) yield break;
        Die = true;

        Trigger.SetActive(false);
        GameControler.Enemys--;
        // With its collider made a trigger, the enemy rises 0.04 per frame until y reaches 6 and
        // is then destroyed.
        GetComponent<Collider>().isTrigger = true;
        while (transform.position.y < 6)
        {
            Vector3 pos = transform.position;
            pos.y += 0.04f;
            transform.position = pos;
            yield return null;
        }
        Destroy(gameObject);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Tir")
        {
            Body.AddForce(new Vector3(0, TirForce, 0) * Time.deltaTime);

            Health -= DamageRate;
            Vector3 TirPos = other.transform.position;
            TirPos.y += 0.6f;
            Sound_Player.SendMessage("Jaraghe", TirPos);
            StartCoroutine(GetShoot());
            // The projectile is destroyed, so one shot counts only once.
            Destroy(other.gameObject);
        }
    }

    /// <summary>
    /// Shakes the object on z by +2, -3 and +1 degrees over two short waits, for a net rotation of
    /// zero.
    /// </summary>
    IEnumerator GetShoot()
    {
        Vector3 rot = transform.eulerAngles;
        rot.z += 2;
        transform.eulerAngles = rot;

        yield return new WaitForSeconds(0.01f);
        rot = transform.eulerAngles;
        rot.z -= 3;
        transform.eulerAngles = rot;

        yield return new WaitForSeconds(0.01f);
        rot = transform.eulerAngles;
        rot.z += 1;
        transform.eulerAngles = rot;
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "DamWall" && Die == false)
        {
            StartCoroutine(Enemy_Die());
        }
        // A Flower contact grants no coins. It shows two negative score popups, adds 2 to
        // GameControler.Health and removes the enemy.
        if (collision.gameObject.tag == "Flower" && Die == false)
        {
            Sound_Player.SendMessage("Enemy1GrundedSnd");
            Game_Controler.SendMessage("Show_Score_Negativ", new Vector3(transform.position.x + 1, transform.position.y, transform.position.z - 5));
            Game_Controler.SendMessage("Show_Score_Negativ", new Vector3(transform.position.x, transform.position.y + 1, transform.position.z - 5));
            GameControler.Health += 2;
            StartCoroutine(Enemy_Die());
        }
    }

    void OnTriggerStay(Collider other2)
    {
        if (Die == true) return;
        // Called on every physics step while overlapping, so Health drops by 1 per step.
        if (other2.gameObject.tag == "Trigger") Health -= 1;
        if (other2.gameObject.tag == "DamAllEnemy" && Die == false)
        {
            Sound_Player.SendMessage("Enemy1DieSnd");
            StartCoroutine(Enemy_Die());
        }
    }
}
