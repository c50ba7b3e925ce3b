/*
 * Runs a stationary boss that watches the player, fires on a timer, plays idle animations between
 * shots, and runs a closing sequence. Start sets animation speeds and layers, disables the damage
 * triggers, and raises Final after WaitForFinal seconds. Update starts Fire when FireTime passes
 * and otherwise calls Idles when IdlesTime passes. It checks the shared GameControler flags: zero
 * enemies, GeneratFinal set, and no loss. When all conditions hold, it sets Die and stops all
 * further updates, then runs Fin.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyJaint3 : MonoBehaviour
{
    public Transform Eye1;
    public Transform Eye2;
    public float EyeDeep = 5.0f;

    public GameObject FireEffect;
    public int FirePos = -2;

    public Collider DameTrigger;
    public Collider DameTriggerEnemy;

    public int WaitForFinal = 20;

    public GameObject EyeMap1;
    public GameObject EyeMap2;

    public AudioClip FireSnd;
    public AudioClip ExtraSnd;

    GameObject _Player;
    bool Die;
    GameObject Game_Controler;
    GameObject Sound_Player;

    /// <summary>
    /// Fire time is the absolute time of the next shot. Start and each Fire call push it forward.
    /// </summary>
    float FireTime = 6.0f;
    float IdlesTime = 2.0f;

    bool Final;

    Vector3 velocity;
    IEnumerator Start()
    {
        GetComponent<Animation>()["EJ3_Idle"].speed = 0.2f;
        GetComponent<Animation>()["EJ3_Fire"].speed = 0.6f;
        GetComponent<Animation>()["EJ3_PreFire"].speed = 0.5f;
        GetComponent<Animation>()["EJ3_Final"].speed = 0.5f;

        // Higher layers override lower ones: Final (3) over Fire/PreFire (2) over Pelk/Khor (1)
        // over Idle (0).
        GetComponent<Animation>()["EJ3_Idle"].layer = 0;
        GetComponent<Animation>()["EJ3_Fire"].layer = 2;
        GetComponent<Animation>()["EJ3_PreFire"].layer = 2;
        GetComponent<Animation>()["EJ3_Pelk"].layer = 1;
        GetComponent<Animation>()["EJ3_Khor"].layer = 1;
        GetComponent<Animation>()["EJ3_Final"].layer = 3;

        _Player = GameObject.Find("Player");
        Game_Controler = GameObject.Find("GameControler");
        Sound_Player = GameObject.Find("SoundPlayer");

        FireTime = Time.time + 6;

        yield return new WaitForSeconds(1);

        GetComponent<Animation>().Play("EJ3_Khor");

        // The damage colliders stay off except during the 0.7 s window in Fire.
        DameTrigger.enabled = false;
        DameTriggerEnemy.enabled = false;

        Final = false;

        // Final is false for the first WaitForFinal + 1 seconds, which blocks the ending even if
        // the other conditions are met.
        yield return new WaitForSeconds(WaitForFinal);
        Final = true;
    }

    void Update()
    {

        if (Die == true) return;

        Eye1.LookAt(new Vector3((_Player.transform.position.x + 3.5f) * -1, (_Player.transform.position.y - 1) * -1, EyeDeep));
        Eye2.LookAt(new Vector3(_Player.transform.position.x * -1, (_Player.transform.position.y - 1) * -1, EyeDeep));

        // Fire reschedules FireTime before its first yield, so only one Fire coroutine starts per
        // shot.
        if (Time.time > FireTime)
            StartCoroutine(Fire());
        else if (Time.time > IdlesTime)
            Idles();

        // GeneratFinal and the Enemys counter are set by the EnemyJaint2_New bosses as they spawn
        // and die.
        if (GameControler.Enemys == 0 && GameControler.GeneratFinal == true && Final == true && GameControler.GameLose != true)
        {
            Die = true;
            StartCoroutine(Fin());
        }
    }

    IEnumerator Fire()
    {
        if (Die == true) yield break;

        // Int Random.Range gives 0 to 4, so shots are 5 to 9 seconds apart.
        FireTime = Time.time + 5.0f + Random.Range(0, 5);

        GetComponent<Animation>().Play("EJ3_PreFire");

        // While PreFire plays, green and blue each drop 0.02 per frame, so the eye maps shift
        // toward red; 30 frames removes 0.6.
        while (GetComponent<Animation>().IsPlaying("EJ3_PreFire"))
        {
            Color eye1Color = EyeMap1.GetComponent<Renderer>().material.color;
            eye1Color.g = eye1Color.g - 0.02f;
            eye1Color.b = eye1Color.b - 0.02f;
            EyeMap1.GetComponent<Renderer>().material.color = eye1Color;

            Color eye2Color = EyeMap2.GetComponent<Renderer>().material.color;
            eye2Color.g = eye2Color.g - 0.02f;
            eye2Color.b = eye2Color.b - 0.02f;
            EyeMap2.GetComponent<Renderer>().material.color = eye2Color;
            yield return null;
        }
        // If the ending starts during the wind-up, the shot is abandoned.
        if (Die == true) yield break;

        GetComponent<Animation>().Play("EJ3_Fire");
        GetComponent<AudioSource>().PlayOneShot(FireSnd);

        // The hit window opens 0.25 s into the Fire animation and lasts 0.7 s. The effect spawns
        // at the boss's x but at the fixed height FirePos.
        yield return new WaitForSeconds(0.25f);
        DameTrigger.enabled = true;
        DameTriggerEnemy.enabled = true;

        Instantiate(FireEffect, new Vector3(transform.position.x, FirePos, transform.position.z - 1.5f), Quaternion.identity);

        yield return new WaitForSeconds(0.7f);
        DameTrigger.enabled = false;
        DameTriggerEnemy.enabled = false;

        // The colour is restored in 0.02 steps until green reaches 0.98. Blue rises by the same
        // amounts.
        while (EyeMap1.GetComponent<Renderer>().material.color.g < 0.98f)
        {
            Color eye1Color = EyeMap1.GetComponent<Renderer>().material.color;
            eye1Color.g = eye1Color.g + 0.02f;
            eye1Color.b = eye1Color.b + 0.02f;
            EyeMap1.GetComponent<Renderer>().material.color = eye1Color;

            Color eye2Color = EyeMap2.GetComponent<Renderer>().material.color;
            eye2Color.g = eye2Color.g + 0.02f;
            eye2Color.b = eye2Color.b + 0.02f;
            EyeMap2.GetComponent<Renderer>().material.color = eye2Color;
            yield return null;
        }
    }

    void Idles()
    {
        IdlesTime = Time.time + 2.0f + Random.Range(0, 2);

        // Each animation has an even chance, and the next idle comes 2 or 3 seconds later.
        if (Random.Range(0, 2) == 0)
            GetComponent<Animation>().Play("EJ3_Pelk");

        else
        {
            GetComponent<Animation>().Play("EJ3_Khor");
            // The extra sound is skipped while the Fire animation is playing.
            if (!GetComponent<Animation>().IsPlaying("EJ3_Fire"))
                GetComponent<AudioSource>().PlayOneShot(ExtraSnd);
        }
    }

    IEnumerator Fin()
    {
        // Fin plays Khor once to the end, then switches to the highest-layer Final animation.
        yield return new WaitForSeconds(0.1f);
        GetComponent<Animation>().Play("EJ3_Khor");

        while (GetComponent<Animation>().IsPlaying("EJ3_Khor")) yield return null;

        GetComponent<Animation>().Play("EJ3_Final");
    }
}
