/*
 * Drives a boss that walks along X between waypoints, stopping at each one to attack by dropping
 * Golole objects from above. The Start coroutine sets animation speeds and layers and holds still
 * for 3 s. After WaitForFinal seconds it arms Final. Update calls Move each frame. Reaching a
 * waypoint clears Movement and starts Wait, which launches Attack and restores Movement after
 * AttackWait. Once Final is set, fewer than five enemies remain, the game isn't lost and no attack
 * is running, Update sets Die and runs Fin. Fin triggers the final stage through GameControler and
 * destroys the boss.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class EnemyJaint4 : MonoBehaviour
{
  public int WaitForFinal = 20;
  public Transform[] WayPoint;
  public float WalkSpeed = 1f;
  public float AttackWait = 3f;
  public GameObject Golole;
  public GameObject DieEffect;
  public GameObject Enemy_Destroyer;
  public AudioClip Boos4Snd;
  private int WayNumber;
  private GameObject _Player;
  private bool Die;
  private GameObject Game_Controler;
  private GameObject Sound_Player;
  private bool Final;
  private bool Movement = true;
  private bool AttackState;

  public virtual IEnumerator Start()
  {
    GetComponent<Animation>()["EJ4_Idle"].speed = 0.1f;
    GetComponent<Animation>()["EJ4_Pelk"].speed = 0.5f;
    GetComponent<Animation>()["EJ4_angry"].speed = 0.5f;
    GetComponent<Animation>()["EJ4_Hit"].speed = 0.8f;
    GetComponent<Animation>()["EJ4_Walk"].speed = 0.7f;
    // Unity's Animation plays higher layers over lower ones, so angry (3) overrides Hit/Walk (2),
    // which override Pelk (1) and Idle (0).
    GetComponent<Animation>()["EJ4_Idle"].layer = 0;
    GetComponent<Animation>()["EJ4_Pelk"].layer = 1;
    GetComponent<Animation>()["EJ4_angry"].layer = 3;
    GetComponent<Animation>()["EJ4_Hit"].layer = 2;
    GetComponent<Animation>()["EJ4_Walk"].layer = 2;
    _Player = GameObject.Find("Player");
    Game_Controler = GameObject.Find("GameControler");
    Sound_Player = GameObject.Find("SoundPlayer");
    Movement = false;
    yield return new WaitForSeconds(1f);
    GetComponent<Animation>().Play("EJ4_Pelk");
    yield return new WaitForSeconds(2f);
    Movement = true;
    Final = false;
    yield return new WaitForSeconds(WaitForFinal);
    Final = true;
  }

  public virtual void Update()
  {
    if (Die)
      return;
    // AttackState keeps the finale from starting in the middle of an attack sequence. Setting Die
    // first stops Update for good, including Move.
    if (GameControler.Enemys < 5 && Final && !GameControler.GameLose && !AttackState)
    {
      Die = true;
      StartCoroutine_Auto(Fin());
    }
    Move();
  }

  public virtual void Move()
  {
    if (!Movement)
      return;
    float distance = Mathf.Abs(WayPoint[WayNumber].position.x - transform.position.x);
    Vector3 position = transform.position;
    // The lerp fraction is deltaTime*WalkSpeed/distance, so each frame moves about
    // WalkSpeed*deltaTime units regardless of distance. For example, with distance 4, WalkSpeed 1
    // and deltaTime 0.02, t is 0.005 and the step is 0.02.
    position.x = Mathf.Lerp(transform.position.x, WayPoint[WayNumber].position.x, Time.deltaTime * WalkSpeed / distance);
    transform.position = position;
    if (!GetComponent<Animation>().IsPlaying("EJ4_Walk"))
      GetComponent<Animation>().Play("EJ4_Walk");
    // Arrival is judged with the full 3D distance even though only x is moved.
    if (Vector3.Distance(transform.position, WayPoint[WayNumber].position) >= 0.5)
      return;
    // After the last waypoint the index wraps to 0, so the boss loops the route. Movement is
    // cleared so Move idles until Wait resumes it.
    if (WayNumber + 1 == WayPoint.Length)
    {
      StartCoroutine_Auto(Wait());
      Movement = false;
      WayNumber = 0;
    }
    else
    {
      StartCoroutine_Auto(Wait());
      Movement = false;
      ++WayNumber;
    }
  }

  public virtual IEnumerator Wait()
  {
    yield return new WaitForSeconds(Random.Range(0.2f, 0.4f));
    // Random.Range(0, 3) returns 0, 1 or 2, so a Pelk precedes the attack one time in three, with
    // 0.8 s allowed for it.
    if (Random.Range(0, 3) == 0)
    {
      StartCoroutine_Auto(Pelk());
      yield return new WaitForSeconds(0.8f);
    }
    // Attack is started, not awaited, so walking resumes after AttackWait seconds even if the
    // attack sequence is still running.
    StartCoroutine_Auto(Attack());
    yield return new WaitForSeconds(AttackWait);
    Movement = true;
  }

  public virtual IEnumerator Attack()
  {
    if (Die)
      yield break;
    else
    {
      AttackState = true;
      GetComponent<AudioSource>().PlayOneShot(Boos4Snd);
      GetComponent<Animation>().Play("EJ4_angry");
      while (GetComponent<Animation>().IsPlaying("EJ4_angry"))
        yield return null;
      GetComponent<Animation>().Play("EJ4_Hit");
      // Each Hit animation spawns one Golole 5 units above the boss at the player's depth. The
      // four drops use x offsets 0, +0.8, -0.8 and +0.3.
      Object.Instantiate(Golole, new Vector3(transform.position.x, transform.position.y + 5f, _Player.transform.position.z), Quaternion.identity);
      while (GetComponent<Animation>().IsPlaying("EJ4_Hit"))
        yield return null;
      GetComponent<Animation>().Play("EJ4_Hit");
      Object.Instantiate(Golole, new Vector3(transform.position.x + 0.8f, transform.position.y + 5f, _Player.transform.position.z), Quaternion.identity);
      while (GetComponent<Animation>().IsPlaying("EJ4_Hit"))
        yield return null;
      GetComponent<Animation>().Play("EJ4_Hit");
      Object.Instantiate(Golole, new Vector3(transform.position.x - 0.8f, transform.position.y + 5f, _Player.transform.position.z), Quaternion.identity);
      while (GetComponent<Animation>().IsPlaying("EJ4_Hit"))
        yield return null;
      Object.Instantiate(Golole, new Vector3(transform.position.x + 0.3f, transform.position.y + 5f, _Player.transform.position.z), Quaternion.identity);
      GetComponent<Animation>().Play("EJ4_Hit");
      while (GetComponent<Animation>().IsPlaying("EJ4_Hit"))
        yield return null;
      yield return new WaitForSeconds(Random.Range(0.3f, 0.6f));
      // Two times in three a Pelk follows the attack.
      if (Random.Range(0, 3) != 0)
        StartCoroutine_Auto(Pelk());
      AttackState = false;
    }
  }

  public virtual IEnumerator Pelk()
  {
    // Plays the Pelk animation either once or, half the time, twice in a row.
    if (Random.Range(0, 2) == 0)
    {
      GetComponent<Animation>().Play("EJ4_Pelk");
    }
    else
    {
      GetComponent<Animation>().Play("EJ4_Pelk");
      while (GetComponent<Animation>().IsPlaying("EJ4_Pelk"))
        yield return null;
      GetComponent<Animation>().Play("EJ4_Pelk");
    }
  }

  public virtual IEnumerator Fin()
  {
    // The destroyer is placed 1 unit behind the player's z.
    Object.Instantiate(Enemy_Destroyer, new Vector3(transform.position.x, transform.position.y, _Player.transform.position.z + 1f), Quaternion.identity);
    yield return new WaitForSeconds(1.5f);
    // GeneratFinal is a static flag on GameControler, read elsewhere to start the final stage.
    GameControler.GeneratFinal = true;
    GetComponent<Animation>().Play("EJ4_angry");
    while (GetComponent<Animation>().IsPlaying("EJ4_angry"))
      yield return null;
    Object.Instantiate(DieEffect, new Vector3(transform.position.x, transform.position.y, _Player.transform.position.z + 1f), Quaternion.identity);
    Object.Destroy(gameObject);
  }
}
