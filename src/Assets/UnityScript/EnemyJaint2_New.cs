/*
 * Controls a floating boss that becomes active after a delay, drifts under a small constant force,
 * and is kept inside fixed bounds. Start leaves the body kinematic and untagged for FirstWait
 * seconds, then enables physics and sets Signal so Update begins. Update handles bounds, tilt, eye
 * blinks, and a recurring cycle that retags GravityTrigger and fades its colour. The eyes copy
 * GravityTrigger's colour. Projectile hits and trigger contact lower Health. Death comes from low
 * health or from touching a "Flower" object; either way, Enemy_Die shrinks and destroys the boss
 * and sets the shared GeneratFinal flag.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyJaint2_New : MonoBehaviour
{
    public tk2dAnimatedSprite animSprite;
    bool Anim;
    int Rand = 1;
    bool Push;
    bool Die;
    public float FirstWait = 1.0f;
    public float Force_Y = -0.5f;
    public int Health = 1000;
    public int DamageRate = 50;
    public int TirForce = 4000;
    public float MaxPosY = 3f;
    public float Max_X = 3.0f;
    public float Min_X = -3.0f;
    public Renderer Eye1;
    public Renderer Eye2;

    public AudioClip ExploadSnd;

    float PelkTime;
    float velocity;

    GameObject Game_Controler;
    GameObject Sound_Player;
    int SinSave = 1;
    float FirstPos;

    bool DetectPlayer;
    bool Signal;

    public GameObject GravityTrigger;
    public Color colorStart = Color.red;
    public Color colorEnd = Color.green;
    public GameObject Generator1;
    public GameObject Generator2;

    public GameObject EnemyDestroyer;

    /// <summary>
    /// Next time GravityTrigger is retagged. It starts at 0, so the first cycle begins on the first
    /// active frame.
    /// </summary>
    float RelisTime;

    bool GravitySignal;
    /// <summary>
    /// Tilt strength: it is built up by OnTriggerStay and decays by 0.5 per frame in Update.
    /// </summary>
    float Rot;

    void Awake()
    {
        animSprite = GetComponent<tk2dAnimatedSprite>();
    }

    IEnumerator Start()
    {
        Game_Controler = GameObject.Find("GameControler");
        Sound_Player = GameObject.Find("SoundPlayer");
        FirstPos = transform.position.y + 0.5f;
        PelkTime = Time.time;

        Signal = false;

        // Kinematic and untagged during the intro, so gravity logic and anything that looks up
        // "EnemyGravity" ignore it.
        GetComponent<Rigidbody>().isKinematic = true;
        gameObject.tag = "Untagged";

        yield return new WaitForSeconds(FirstWait);

        gameObject.tag = "EnemyGravity";
        GetComponent<Rigidbody>().isKinematic = false;

        Signal = true;

        yield return new WaitForSeconds(0.2f);

        // Adds 20 to the shared enemy counter; Enemy_Die removes the same 20.
        GameControler.Enemys += 20;

        GetComponent<Rigidbody>().AddForce(new Vector3(0, -800, 0));
        // Lowering the centre of mass makes the body tend to right itself.
        GetComponent<Rigidbody>().centerOfMass = new Vector3(0, -0.7f, 0);
    }

    void Update()
    {
        if (Time.timeScale == 0) return;


        if (!Signal) return;

        // Outside the bounds, velocity on that axis is overwritten rather than forced. For
        // example, x above Max_X gives vel.x = -1 and steers it back.
        if (transform.position.y > MaxPosY)
        {
            Vector3 vel = GetComponent<Rigidbody>().velocity;
            vel.y = -0.9f; //y
            GetComponent<Rigidbody>().velocity = vel;
        }

        if (transform.position.x > Max_X)
        {
            Vector3 vel = GetComponent<Rigidbody>().velocity;
            vel.x = -1.0f; //x
            GetComponent<Rigidbody>().velocity = vel;
        }

        if (transform.position.x < Min_X)
        {
            Vector3 vel = GetComponent<Rigidbody>().velocity;
            vel.x = 1.0f; //x
            GetComponent<Rigidbody>().velocity = vel;
        }

        // Applied every frame, so the drift depends on frame rate.
        GetComponent<Rigidbody>().AddForce(new Vector3(0, Force_Y, 0));

        Vector3 angles = transform.eulerAngles;
        // With Rot at 10 and velocity.x at 2, the target is 20° and the angle eases toward it at
        // 1.5 per second. At Rot ≤ 1 it eases back to upright.
        if (Rot > 1)
            angles.z = Mathf.LerpAngle(transform.eulerAngles.z, GetComponent<Rigidbody>().velocity.x * Rot, Time.deltaTime * 1.5f);
        else
            angles.z = Mathf.LerpAngle(transform.eulerAngles.z, 0, Time.deltaTime * 1.5f);
        transform.eulerAngles = angles;

        if (Rot > 0)
            Rot -= 0.5f;

        if (Time.time > PelkTime)
        {
            // Random.Range on ints excludes the upper bound, so the next blink is 3 or 4 seconds
            // away.
            PelkTime = Time.time + 3 + Random.Range(0, 2);
            StartCoroutine(Pelk());
        }

        Eye1.material.color = GravityTrigger.GetComponent<Renderer>().material.color;
        Eye2.material.color = GravityTrigger.GetComponent<Renderer>().material.color;

        // Enemy_Die sets Die before its first yield, so this branch runs only once.
        if (!Die && Health < 1)
        {
            Sound_Player.SendMessage("Enemy1DieSnd");
            Game_Controler.SendMessage("Show_Score500", new Vector3(transform.position.x, transform.position.y, transform.position.z - 5));
            StartCoroutine(Enemy_Die());
        }

        // Every 3.5 s GravityTrigger is tagged "baloon". BackToGravity restores "EnemyGravity"
        // after 1.2 s, leaving 2.3 s per cycle in the gravity state.
        if (Time.time > RelisTime)
        {
            GravityTrigger.tag = "baloon";
            RelisTime = Time.time + 3.5f;
            StartCoroutine(BackToGravity());
        }

        // The colour moves about 5 × deltaTime of the remaining distance per frame, roughly 8% at
        // 60 fps, toward colorEnd while GravitySignal is set and toward colorStart otherwise.
        if (GravitySignal)
            GravityTrigger.GetComponent<Renderer>().material.color = Color.Lerp(GravityTrigger.GetComponent<Renderer>().material.color, colorEnd, 5 * Time.deltaTime);
        else
            GravityTrigger.GetComponent<Renderer>().material.color = Color.Lerp(GravityTrigger.GetComponent<Renderer>().material.color, colorStart, 5 * Time.deltaTime);

    }

    /// <summary>
    /// Blinks the eyes: Eye1 turns on, Eye2 follows 0.07 s later, and both turn off 0.12 s after
    /// that.
    /// </summary>
    IEnumerator Pelk()
    {
        Eye1.enabled = true;
        yield return new WaitForSeconds(0.07f);
        Eye2.enabled = true;

        yield return new WaitForSeconds(0.12f);
        Eye1.enabled = false;
        Eye2.enabled = false;
    }

    IEnumerator BackToGravity()
    {
        GravitySignal = false;

        yield return new WaitForSeconds(1.2f);
        GravityTrigger.tag = "EnemyGravity";
        GravitySignal = true;
    }

    /// <summary>
    /// Clears the shared TimeBonusShow flag one second after being started.
    /// </summary>
    IEnumerator TimeBack()
    {
        yield return new WaitForSeconds(1);
        GameControler.TimeBonusShow = false;
    }

    void Enemy_Push()
    {
        // The hit animation is ignored once dying, so it does not override the death animation.
        if (Die) return;
        Push = true;

        if (!GetComponent<Animation>().IsPlaying("Boss2Anim"))
            GetComponent<Animation>().Play("Boss2Anim");

        Push = false;
    }

    IEnumerator Enemy_Die()
    {
        Die = true;

        GetComponent<Animation>().Play("Boss2Anim2");
        GetComponent<AudioSource>().PlayOneShot(ExploadSnd);
        // Setting GeneratFinal is one of the conditions EnemyJaint3 checks before its final
        // sequence.
        GameControler.GeneratFinal = true;
        GameControler.Enemys -= 20;
        animSprite.Play("E1_Die");
        GetComponent<Collider>().enabled = false;
        Destroy(Generator1);
        Destroy(Generator2);

        Instantiate(EnemyDestroyer, transform.position, Quaternion.identity);

        // x and y each shrink by 50 per second until x is at most 0.2. A scale of 5 takes about
        // 0.1 s.
        while (transform.localScale.x > 0.2f)
        {
            transform.localScale = new Vector3(transform.localScale.x - 50 * Time.deltaTime, transform.localScale.y, transform.localScale.z);
            transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y - 50 * Time.deltaTime, transform.localScale.z);

            yield return null;
        }

        Destroy(gameObject);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Tir")
        {
            // At DamageRate 50, 1000 health takes 20 "Tir" hits.
            Health -= DamageRate;

            // Scaled by deltaTime: at 60 fps this is about 67 units of upward force.
            GetComponent<Rigidbody>().AddForce(new Vector3(0, TirForce, 0) * Time.deltaTime);

            Destroy(other.gameObject);
            Enemy_Push();
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Flower" && !Die)
        {
            Sound_Player.SendMessage("Enemy1GrundedSnd");
            Sound_Player.SendMessage("EnemyGrundedFX", transform.position);
            Game_Controler.SendMessage("Show_Score_Negativ", new Vector3(transform.position.x, transform.position.y, transform.position.z - 5));
            // Reaching a "Flower" object costs score and adds 3 to the shared Health instead of
            // awarding points.
            GameControler.Health += 3;
            StartCoroutine(Enemy_Die());
        }
    }

    void OnTriggerStay(Collider other2)
    {
        if (other2.gameObject.tag == "Trigger")
        {
            // This runs on every physics step while overlapping, so damage depends on how long the
            // contact lasts.
            Health -= 1;
            Enemy_Push();

            // Rot rises by 2 up to 14, then by 1 until it reaches 24.
            if (Rot < 14)
                Rot += 2;
            else if (Rot < 24)
                Rot += 1;
        }
    }
}
