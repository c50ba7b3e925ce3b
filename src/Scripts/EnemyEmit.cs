/*
 * Drives one enemy that drifts under a constant force, is held inside speed limits and position
 * bands, fires volleys of spawned projectiles on a random timer, and dies when its health falls
 * under 1 or on certain contacts. Start keeps the collider off and Update idle until FirstWait
 * passes, then adds the enemy to the shared GameControler.Enemys count, which Enemy_Die
 * decrements. Update does the motion, the death check, the shot timer and the idle animation
 * choice. The Shoot, Enemy_Push and Enemy_Die coroutines share the Anim, Push, ShootState and Die
 * flags so that their animations do not cut each other off.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class EnemyEmit : MonoBehaviour
{
    /// <summary>
    /// Overwritten in Awake with the tk2dAnimatedSprite on the same object, so any value set in the
    /// inspector is replaced.
    /// </summary>
    public tk2dAnimatedSprite animSprite;

    /// <summary>
    /// Shoot reads indices 0, 1 and 2, so this needs at least three entries.
    /// </summary>
    public Transform[] ShootPoint;
    /// <summary>
    /// Prefab spawned for each projectile; Shoot needs a Rigidbody and a Collider on it and sends
    /// it an AddScale message.
    /// </summary>
    public GameObject Enemy;
    /// <summary>
    /// After the first volley the next one comes ShootTimeRate plus a random 0..ShootTimeRandom
    /// seconds later, e.g. 1 + 0.4 = 1.4 s with the defaults.
    /// </summary>
    public float ShootTimeRate = 1.0f;
    public float ShootTimeRandom = 1.0f;
    public int ShootForce = 200;
    public bool RandomEmit = true;
    /// <summary>
    /// Absolute Time.time of the next volley; Start first sets it 3 s after its wait ends.
    /// </summary>
    private float ShootTime;
    /// <summary>
    /// Lean gain raised by OnTriggerStay and lowered by 0.5 each frame in Update; above 1 the
    /// sprite tilts by velocity.x * Rot degrees.
    /// </summary>
    private float Rot = 0.0f;
    /// <summary>
    /// True while a clip chosen by Update or Shoot plays; Update only picks a new idle clip when
    /// this is false.
    /// </summary>
    private bool Anim = false;
    private int Rand = 1;
    private bool Push = false;
    /// <summary>
    /// Set once by Enemy_Die; it stops shooting and pushes, and the !Die checks keep the death from
    /// starting twice.
    /// </summary>
    private bool Die = false;
    public float Health = 100.0f;
    public float FirstWait = 0.1f;
    public int DamageRate = 50;
    public int TirForce = 4000;
    /// <summary>
    /// Added as a force in every active Update frame.
    /// </summary>
    public float Force_Y = -0.15f;
    public float Force_X;
    private float velocity;
    /// <summary>
    /// Height line: once the body is at or below it, Active latches true and the band checks in
    /// Update start.
    /// </summary>
    public float Max_Y = 3.19f;
    public float Max_X = -5.0f;
    public float Min_X = 5.0f;
    public bool Active = false;
    /// <summary>
    /// Negative speed limit; Update keeps each axis within about ±2.5.
    /// </summary>
    private float MaxSpeed = -2.5f;
    /// <summary>
    /// Gate for Update, set only after Start's FirstWait delay.
    /// </summary>
    private bool Signal = false;
    private GameObject Game_Controler;
    private GameObject Sound_Player;
    public float EnemyMaxScale = 2.5f;
    private Rigidbody Body;
    /// <summary>
    /// True for the whole Shoot sequence; Enemy_Push does nothing while it is set.
    /// </summary>
    private bool ShootState = false;

    /// <summary>
    /// Maps the vector onto the setup fields: x to Force_Y, y to Min_X, z to Max_X, w to Health;
    /// e.g. (-0.2, -4, 4, 150) gives a fall force of -0.2, a band from -4 to 4 and 150 health.
    /// </summary>
    public void AddOption(Vector4 Opt)
    {
        Force_Y = Opt.x;
        Min_X = Opt.y;
        Max_X = Opt.z;
        Health = Opt.w;
    }

    /// <summary>
    /// Run as a coroutine by Unity; the enemy is only counted in GameControler.Enemys after
    /// FirstWait, so one destroyed during that wait is never counted.
    /// </summary>
    public IEnumerator Start()
    {
        Game_Controler = GameObject.Find("GameControler");
        Sound_Player = GameObject.Find("SoundPlayer");
        Body = GetComponent<Rigidbody>();
        Signal = false;
        GetComponent<Collider>().enabled = false;
        yield return new WaitForSeconds(FirstWait);
        GetComponent<Collider>().enabled = true;
        Signal = true;
        ShootTime = (Time.time + 3);
        GameControler.Enemys++;
        yield return new WaitForSeconds(0.2f);
    }

    public void Update()
    {
        if (!Signal)
        {
            return;
        }
        if (Time.timeScale == 0)
        {
            return;
        }
        // TimeBonusShow is a shared static flag: while it is set every enemy quarters its velocity
        // each frame and starts another TimeBack, which clears the flag a second later.
        if (GameControler.TimeBonusShow == true)
        {
            Body.velocity = Body.velocity / 4;
            StartCoroutine(TimeBack());
        }
        Body.angularVelocity = Body.angularVelocity / 1.9f;
        Body.AddForce(new Vector3(Force_X, Force_Y, 0));
        // Leans toward velocity.x * Rot degrees, e.g. velocity.x 2 and Rot 20 give 40°, moving a
        // 1.5 * deltaTime share of the way each frame; with Rot of 1 or less it eases back
        // upright.
        if (Rot > 1)
        {
            float yawAngle = Mathf.LerpAngle(this.transform.eulerAngles.z, Body.velocity.x * Rot, Time.deltaTime * 1.5f);
            Vector3 newRotation = this.transform.eulerAngles;
            newRotation.z = yawAngle;
            this.transform.eulerAngles = newRotation;
        }
        else
        {
            float yawAngle = Mathf.LerpAngle(this.transform.eulerAngles.z, 0, Time.deltaTime * 1.5f);
            Vector3 newRotation = this.transform.eulerAngles;
            newRotation.z = yawAngle;
            this.transform.eulerAngles = newRotation;
        }
        // Rot only moves in steps of 0.5, 1 or 2, so this decay ends at exactly 0; from 30 it
        // takes 60 frames.
        if (Rot > 0)
        {
            Rot = Rot - 0.5f;
        }
        // Any axis speed past 2.5 is reset to 2.4 in the same direction, e.g. vy of -3.1 becomes
        // -2.4.
        if (Body.velocity.y < MaxSpeed)
        {
            float newV = MaxSpeed + 0.1f;
            Vector3 newVelocity = Body.velocity;
            newVelocity.y = newV;
            Body.velocity = newVelocity;
        }
        if (Body.velocity.x < 0)
        {
            if (Body.velocity.x < MaxSpeed)
            {
                float newV = MaxSpeed + 0.1f;
                Vector3 newVelocity = Body.velocity;
                newVelocity.x = newV;
                Body.velocity = newVelocity;
            }
        }
        if (Body.velocity.x > 0)
        {
            if (Body.velocity.x > Mathf.Abs(MaxSpeed))
            {
                float newV = Mathf.Abs(MaxSpeed) - 0.1f;
                Vector3 newVelocity = Body.velocity;
                newVelocity.x = newV;
                Body.velocity = newVelocity;
            }
        }
        if (Body.position.y <= Max_Y)
        {
            Active = true;
        }
        if (Active == true)
        {
            // Near the top line, vy is lowered by 0.1 per frame until it is -1 or less, which
            // turns the enemy back down.
            if (Body.position.y > Max_Y - 0.2f)
            {
                if (Body.velocity.y > -1)
                {
                    float newV = Body.velocity.y - 0.1f;
                    Vector3 newVelocity = Body.velocity;
                    newVelocity.y = newV;
                    Body.velocity = newVelocity;
                }
            }
            // Near either side of the band, vx is nudged by 0.5 per frame toward the inside until
            // it reaches 1 in that direction.
            if (Body.position.x < Min_X + 0.5f)
            {
                if (Body.velocity.x < 1)
                {
                    float newV = Body.velocity.x + 0.5f;
                    Vector3 newVelocity = Body.velocity;
                    newVelocity.x = newV;
                    Body.velocity = newVelocity;
                }
            }
            if (Body.position.x > Max_X - 0.5f)
            {
                if (Body.velocity.x > -1)
                {
                    float newV = Body.velocity.x - 0.5f;
                    Vector3 newVelocity = Body.velocity;
                    newVelocity.x = newV;
                    Body.velocity = newVelocity;
                }
            }
        }
        // Die is checked so the sound, score and five coins are only produced once; the coins sit
        // at fixed offsets around the enemy at a shared z.
        if (!Die && Health < 1)
        {
            Sound_Player.SendMessage("EnemyDieBigSnd");
            Game_Controler.SendMessage("Show_Score500", new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z - 5));
            Game_Controler.SendMessage("CoinCreator", new Vector3(this.transform.position.x, this.transform.position.y, -1.212721f));
            Game_Controler.SendMessage("CoinCreator", new Vector3(this.transform.position.x + 0.6f, this.transform.position.y, -1.212721f));
            Game_Controler.SendMessage("CoinCreator", new Vector3(this.transform.position.x, this.transform.position.y + 0.7f, -1.212721f));
            Game_Controler.SendMessage("CoinCreator", new Vector3(this.transform.position.x - 0.4f, this.transform.position.y, -1.212721f));
            Game_Controler.SendMessage("CoinCreator", new Vector3(this.transform.position.x, this.transform.position.y - 0.6f, -1.212721f));
            StartCoroutine(Enemy_Die());
        }
        // A dying enemy still gets the physics above but no more shots or idle clips.
        if (Die == true)
        {
            return;
        }
        if (Time.time >= ShootTime)
        {
            ShootTime = Time.time + ShootTimeRate + Random.Range(0, ShootTimeRandom);
            StartCoroutine(Shoot());
        }
        // While the push clip plays, Update does not start idle clips over it.
        if (Push == true)
        {
            return;
        }
        // Integer Random.Range excludes 5, so Rand is 0 to 4: values 0, 1, 2 and 4 play EE_idle
        // and 3 plays EE_pelk, one chance in five.
        if (!Anim)
        {
            Rand = Random.Range(0, 5);
        }
        if (Rand < 3 && !Anim)
        {
            animSprite.Play("EE_idle");
            Anim = true;
        }
        if (Rand == 3 && !Anim)
        {
            animSprite.Play("EE_pelk");
            Anim = true;
        }
        if (Rand == 4 && !Anim)
        {
            animSprite.Play("EE_idle");
            Anim = true;
        }
        // Clearing Anim when the clip ends lets the next frame pick a new one.
        if (!animSprite.isPlaying())
        {
            Anim = false;
        }
    }

    /// <summary>
    /// Plays EE_preshoot, waits for it to end, then fires a volley of three projectiles; with
    /// RandomEmit there is a 1 in 3 chance of a second volley 0.3 s later, and after that a 1 in 2
    /// chance of a third, so three volleys come 1 time in 6.
    /// </summary>
    public IEnumerator Shoot()
    {
        if (Die)
        {
            yield break;
        }
        // ShootState blocks Enemy_Push for the whole sequence, and Anim stops Update from starting
        // idle clips over the shot clips.
        ShootState = true;
        animSprite.Play("EE_preshoot");
        Anim = true;
        while (animSprite.isPlaying())
        {
            yield return null;
        }
        // The enemy may have died while the preshoot clip played, so Die is checked again before
        // spawning.
        if (Die)
        {
            yield break;
        }
        animSprite.Play("EE_shoot");
        GameObject ShootObj1 = (GameObject)Instantiate(Enemy, ShootPoint[0].transform.position, ShootPoint[0].transform.rotation);
        GameObject ShootObj2 = (GameObject)Instantiate(Enemy, ShootPoint[1].transform.position, ShootPoint[1].transform.rotation);
        GameObject ShootObj3 = (GameObject)Instantiate(Enemy, ShootPoint[2].transform.position, ShootPoint[2].transform.rotation);
        // Each projectile is pushed along its own negative up axis, so the ShootPoint rotations
        // set the spread.
        ShootObj1.GetComponent<Rigidbody>().AddForce(-ShootObj1.transform.up * ShootForce);
        ShootObj2.GetComponent<Rigidbody>().AddForce(-ShootObj2.transform.up * ShootForce);
        ShootObj3.GetComponent<Rigidbody>().AddForce(-ShootObj3.transform.up * ShootForce);
        // Scale is reset to 1 before AddScale gets (0.06, EnemyMaxScale), and collision with this
        // enemy is ignored so its own shots do not hit it.
        ShootObj1.transform.localScale = new Vector3(1, 1, 1);
        ShootObj1.SendMessage("AddScale", new Vector2(0.06f, EnemyMaxScale));
        Physics.IgnoreCollision(ShootObj1.GetComponent<Collider>(), GetComponent<Collider>());
        ShootObj2.transform.localScale = new Vector3(1, 1, 1);
        ShootObj2.SendMessage("AddScale", new Vector2(0.06f, EnemyMaxScale));
        Physics.IgnoreCollision(ShootObj2.GetComponent<Collider>(), GetComponent<Collider>());
        ShootObj3.transform.localScale = new Vector3(1, 1, 1);
        ShootObj3.SendMessage("AddScale", new Vector2(0.06f, EnemyMaxScale));
        Physics.IgnoreCollision(ShootObj3.GetComponent<Collider>(), GetComponent<Collider>());
        if (Random.Range(0, 3) == 0 && RandomEmit)
        {
            yield return new WaitForSeconds(0.3f);
            animSprite.Play("EE_shoot");
            ShootObj1 = (GameObject)Instantiate(Enemy, ShootPoint[0].transform.position, ShootPoint[0].transform.rotation);
            ShootObj2 = (GameObject)Instantiate(Enemy, ShootPoint[1].transform.position, ShootPoint[1].transform.rotation);
            ShootObj3 = (GameObject)Instantiate(Enemy, ShootPoint[2].transform.position, ShootPoint[2].transform.rotation);
            ShootObj1.GetComponent<Rigidbody>().AddForce(-ShootObj1.transform.up * ShootForce);
            ShootObj2.GetComponent<Rigidbody>().AddForce(-ShootObj2.transform.up * ShootForce);
            ShootObj3.GetComponent<Rigidbody>().AddForce(-ShootObj3.transform.up * ShootForce);
            ShootObj1.transform.localScale = new Vector3(1, 1, 1);
            ShootObj1.SendMessage("AddScale", new Vector2(0.06f, EnemyMaxScale));
            Physics.IgnoreCollision(ShootObj1.GetComponent<Collider>(), GetComponent<Collider>());
            ShootObj2.transform.localScale = new Vector3(1, 1, 1);
            ShootObj2.SendMessage("AddScale", new Vector2(0.06f, EnemyMaxScale));
            Physics.IgnoreCollision(ShootObj2.GetComponent<Collider>(), GetComponent<Collider>());
            ShootObj3.transform.localScale = new Vector3(1, 1, 1);
            ShootObj3.SendMessage("AddScale", new Vector2(0.06f, EnemyMaxScale));
            Physics.IgnoreCollision(ShootObj3.GetComponent<Collider>(), GetComponent<Collider>());
            if (Random.Range(0, 2) == 0)
            {
                yield return new WaitForSeconds(0.3f);
                animSprite.Play("EE_shoot");
                ShootObj1 = (GameObject)Instantiate(Enemy, ShootPoint[0].transform.position, ShootPoint[0].transform.rotation);
                ShootObj2 = (GameObject)Instantiate(Enemy, ShootPoint[1].transform.position, ShootPoint[1].transform.rotation);
                ShootObj3 = (GameObject)Instantiate(Enemy, ShootPoint[2].transform.position, ShootPoint[2].transform.rotation);
                ShootObj1.GetComponent<Rigidbody>().AddForce(-ShootObj1.transform.up * ShootForce);
                ShootObj2.GetComponent<Rigidbody>().AddForce(-ShootObj2.transform.up * ShootForce);
                ShootObj3.GetComponent<Rigidbody>().AddForce(-ShootObj3.transform.up * ShootForce);
                ShootObj1.transform.localScale = new Vector3(1, 1, 1);
                ShootObj1.SendMessage("AddScale", new Vector2(0.06f, EnemyMaxScale));
                Physics.IgnoreCollision(ShootObj1.GetComponent<Collider>(), GetComponent<Collider>());
                ShootObj2.transform.localScale = new Vector3(1, 1, 1);
                ShootObj2.SendMessage("AddScale", new Vector2(0.06f, EnemyMaxScale));
                Physics.IgnoreCollision(ShootObj2.GetComponent<Collider>(), GetComponent<Collider>());
                ShootObj3.transform.localScale = new Vector3(1, 1, 1);
                ShootObj3.SendMessage("AddScale", new Vector2(0.06f, EnemyMaxScale));
                Physics.IgnoreCollision(ShootObj3.GetComponent<Collider>(), GetComponent<Collider>());
            }
        }
        ShootState = false;
    }

    /// <summary>
    /// Started by Update once per frame for each enemy while TimeBonusShow is set; each one clears
    /// the shared flag after 1 s.
    /// </summary>
    public IEnumerator TimeBack()
    {
        yield return new WaitForSeconds(1);
        GameControler.TimeBonusShow = false;
    }

    /// <summary>
    /// Runs only when no push, shot or death is under way; Push stays true until EE_push ends,
    /// which keeps Update's idle choice off.
    /// </summary>
    public IEnumerator Enemy_Push()
    {
        if (!Push && !ShootState && !Die)
        {
            Push = true;
            animSprite.Play("EE_push");
            while (animSprite.isPlaying())
            {
                yield return null;
            }
            Push = false;
        }
    }

    /// <summary>
    /// Every caller checks !Die first, so the Enemys count started in Start is decremented once.
    /// </summary>
    public IEnumerator Enemy_Die()
    {
        Die = true;
        GameControler.Enemys--;
        animSprite.Play("EE_die");
        this.transform.localScale = this.transform.localScale * 1.5f;
        // The retagged, enlarged trigger becomes a damage area for others while the death clip
        // plays; the cast means the collider must be a SphereCollider.
        this.gameObject.tag = "DamAreaE";
        this.GetComponent<Collider>().isTrigger = true;
        (this.GetComponent<Collider>() as SphereCollider).radius = 0.28f;
        while (animSprite.isPlaying())
        {
            yield return null;
        }
        Destroy(this.gameObject);
    }

    /// <summary>
    /// With the defaults, 100 health loses 50 per Tir hit, so the second hit brings it to 0 and
    /// Update starts the death; the hit object is destroyed and a push is tried.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Tir")
        {
            Health -= DamageRate;
            Body.AddForce(new Vector3(0, TirForce, 0) * Time.deltaTime);
            Destroy(other.gameObject);
            StartCoroutine(Enemy_Push());
        }
    }

    /// <summary>
    /// DamWall kills at once with no score or coins. Flower picks its sound from
    /// GameControler.Health being 1 or 2, shows two negative score popups and an effect, adds 2 to
    /// GameControler.Health and kills the enemy.
    /// </summary>
    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "DamWall" && !Die)
        {
            StartCoroutine(Enemy_Die());
        }
        if (collision.gameObject.tag == "Flower" && !Die)
        {
            if (GameControler.Health == 2 || GameControler.Health == 1)
            {
                Sound_Player.SendMessage("Enemy1GrundedSnd2");
            }
            else
            {
                Sound_Player.SendMessage("Enemy1GrundedSnd");
            }
            Game_Controler.SendMessage("Show_Score_Negativ", new Vector3(this.transform.position.x + 1, this.transform.position.y, this.transform.position.z - 5));
            Game_Controler.SendMessage("Show_Score_Negativ", new Vector3(this.transform.position.x, this.transform.position.y + 1, this.transform.position.z - 5));
            Sound_Player.SendMessage("CircleFx", new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z + 1));
            GameControler.Health = GameControler.Health + 2;
            StartCoroutine(Enemy_Die());
        }
    }

    /// <summary>
    /// Called on each physics step spent in a Trigger: health falls by 1 per step and Rot rises by
    /// 2 below 20, then by 1, and stops rising once it reaches 30 or more.
    /// </summary>
    public void OnTriggerStay(Collider other2)
    {
        if (Die)
        {
            return;
        }
        if (other2.gameObject.tag == "Trigger")
        {
            StartCoroutine(Enemy_Push());
            Health -= 1;
            if (Rot < 30.0f)
            {
                if (Rot < 20.0f)
                {
                    Rot = Rot + 2.0f;
                }
                else
                {
                    Rot++;
                }
            }
        }
        // Dies with only a sound; Die is then set, so Update's reward block never runs for this
        // enemy.
        if (other2.gameObject.tag == "DamAllEnemy" && !Die)
        {
            Sound_Player.SendMessage("EnemyDieBigSnd");
            StartCoroutine(Enemy_Die());
        }
    }

    /// <summary>
    /// Runs before Start and before any coroutine, so animSprite is set before Update or Shoot play
    /// clips.
    /// </summary>
    public void Awake()
    {
        animSprite = GetComponent<tk2dAnimatedSprite>();
    }
}
