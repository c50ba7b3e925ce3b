/*
 * Drives an enemy that descends onto the object tagged "Cow" and carries it off. Start snaps its x
 * to the cow's x, stores the cow's starting y in CowFirstPos, and hides the collider for FirstWait
 * before adding itself to GameControler.Enemys. Update lowers it to Max_Y. ShowTrigger then
 * enables Trigger and, half a second later, sets FindCow, after which Update lifts the cow each
 * frame. If the cow rises past 3.39, it is parented to this enemy, GiveCow is set and the enemy
 * leaves with it. If the enemy dies first, ComeBackCow drops the cow back to CowFirstPos and
 * destroys the enemy.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class SafineCow : MonoBehaviour
{
    public float Health = 100f;
    public float FirstWait = 0.1f;
    public int DamageRate = 50;
    public int TirForce = 4000;
    public GameObject Trigger;
    public float Force_Y = -0.15f;
    public float Force_X;
    public float Max_Y = 3.19f;
    private GameObject _Player;
    private int Rand = 1;
    private bool Die;
    private float velocity;
    private float MaxSpeed = -2.5f;
    private bool Signal;
    private GameObject Game_Controler;
    private GameObject Sound_Player;
    private bool Active;
    /// <summary>
    /// First object tagged Cow found at Start. It is moved directly through its transform.
    /// </summary>
    private GameObject Cow;
    private bool FindCow;
    /// <summary>
    /// The cow's y at Start; ComeBackCow returns the cow to exactly this height.
    /// </summary>
    private float CowFirstPos;
    /// <summary>
    /// Set only when the cow is carried off. It decides whether Enemy_Die destroys the enemy itself
    /// or leaves that to ComeBackCow.
    /// </summary>
    private bool GiveCow;

    IEnumerator Start()
    {
        Game_Controler = GameObject.Find("GameControler");
        Sound_Player = GameObject.Find("SoundPlayer");
        _Player = GameObject.Find("Player");
        Cow = GameObject.FindWithTag("Cow");
        Vector3 startPos = transform.position;
        startPos.x = Cow.transform.position.x;
        transform.position = startPos;
        CowFirstPos = Cow.transform.position.y;
        Signal = false;
        GetComponent<Collider>().enabled = false;
        yield return new WaitForSeconds(FirstWait);
        GetComponent<Collider>().enabled = true;
        Signal = true;
        GameControler.Enemys++;
        yield return new WaitForSeconds(0.2f);
    }

    /// <summary>
    /// Only x (to Force_Y) and w (to Health) are read; the y and z parts are ignored.
    /// </summary>
    public void AddOption(Vector4 Opt)
    {
        Force_Y = Opt.x;
        Health = Opt.w;
    }

    void Update()
    {
        if (Signal == false) return;
        if (Time.timeScale == 0) return;
        if (Die == true) return;

        // Moves by transform rather than physics: 0.032 per frame down until y is at most Max_Y,
        // after which ShowTrigger starts exactly once.
        if (!(transform.position.y <= Max_Y))
        {
            Vector3 pos = transform.position;
            pos.y -= 0.032f;
            transform.position = pos;
        }
        else
        {
            if (Active == false)
            {
                Active = true;
                StartCoroutine(ShowTrigger());
            }
        }

        if (FindCow == true)
        {
            // At 0.009 per frame, a cow starting at y 1.59 needs 200 frames to pass 3.39.
            Vector3 cowPos = Cow.transform.position;
            cowPos.y += 0.009f;
            Cow.transform.position = cowPos;
            if (!(Cow.transform.position.y <= 3.39f))
            {
                // Parenting makes the cow rise with the enemy in Enemy_Die and be destroyed along
                // with it.
                Cow.transform.parent = transform;
                GameControler.Health += 4;
                GiveCow = true;
                StartCoroutine(Enemy_Die());
            }
        }

        // Same reward path as a shot-down kill. GiveCow is still false, so Enemy_Die sends the cow
        // back down.
        if (Die == false && !(Health >= 1))
        {
            Sound_Player.SendMessage("Enemy1DieSnd");

            Game_Controler.SendMessage("Show_Score500", new Vector3(transform.position.x, transform.position.y, transform.position.z - 5));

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
        yield return new WaitForSeconds(0.5f);
        FindCow = true;
    }

    IEnumerator TimeBack()
    {
        yield return new WaitForSeconds(1f);
        GameControler.TimeBonusShow = false;
    }

    IEnumerator Enemy_Die()
    {
        if (Die == true) yield break;
        Die = true;

        Trigger.SetActive(false);
        GameControler.Enemys--;
        GetComponent<Collider>().isTrigger = true;
        // ComeBackCow runs alongside the rising loop and destroys this object once the cow is
        // back, which also ends the loop.
        if (GiveCow == false) StartCoroutine(ComeBackCow());
        while (transform.position.y < 6)
        {
            Vector3 pos = transform.position;
            pos.y += 0.04f;
            transform.position = pos;
            yield return null;
        }

        // When the cow was not taken, destroying the enemy is left to ComeBackCow.
        if (GiveCow == true) Destroy(gameObject);
    }

    IEnumerator ComeBackCow()
    {
        Vector3 cowPos;
        // Steps of 0.1 can overshoot below CowFirstPos, so the height is set exactly afterwards.
        while (Cow.transform.position.y > CowFirstPos)
        {
            cowPos = Cow.transform.position;
            cowPos.y -= 0.1f;
            Cow.transform.position = cowPos;
            yield return null;
        }

        cowPos = Cow.transform.position;
        cowPos.y = CowFirstPos;
        Cow.transform.position = cowPos;
        Destroy(gameObject);
    }

    /// <summary>
    /// A hit costs DamageRate (two hits use up 100 Health) and shakes the object; no force is
    /// applied.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Tir")
        {
            Health -= DamageRate;
            Vector3 TirPos = other.transform.position;
            TirPos.y += 0.6f;
            Sound_Player.SendMessage("Jaraghe", TirPos);
            StartCoroutine(GetShoot());
            Destroy(other.gameObject);
        }
    }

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
        // Flower contact shows two negative popups, adds 2 to GameControler.Health, and returns
        // the cow, since GiveCow is still false here.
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
        // Fires on every physics step while overlapping, costing 1 Health per step.
        if (other2.gameObject.tag == "Trigger") Health -= 1;
        if (other2.gameObject.tag == "DamAllEnemy" && Die == false)
        {
            Sound_Player.SendMessage("Enemy1DieSnd");
            StartCoroutine(Enemy_Die());
        }
    }
}
