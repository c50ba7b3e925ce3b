/*
 * Runs a sprite-animated enemy as a small state machine: Update only chooses a new action while
 * State is "idle". Each action coroutine (Fire, Pelk, Look) first sets State to a non-idle value,
 * which stops Update from starting another one. Each returns through Idle() when its animations
 * end. Two timers gate the choice: FireTime schedules the next fire, and PelkTime schedules the
 * next random Pelk or Look. The particle effects and the damage collider are switched on only
 * while the fire animation plays.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class EnemyJaint3_Side : MonoBehaviour
{
  public tk2dAnimatedSprite animSprite;
  public ParticleRenderer FireEffect;
  public ParticleEmitter FireEffect2;
  public GameObject DameTrigger;
  private string State;
  private GameObject _Player;
  private GameObject Game_Controler;
  private GameObject Sound_Player;
  private float FireTime;
  private float PelkTime;

  public virtual void Awake()
  {
    animSprite = (tk2dAnimatedSprite)GetComponent(typeof (tk2dAnimatedSprite));
  }

  /// <summary>
  /// State starts as "null" rather than "idle", so the Idle() call in Start passes its guard and
  /// plays the idle animation. FireTime of 6 delays the first fire until 6 s of game time.
  /// </summary>
  public EnemyJaint3_Side()
  {
    State = "null";
    FireTime = 6f;
  }

  public virtual void Start()
  {
    _Player = GameObject.Find("Player");
    Game_Controler = GameObject.Find("GameControler");
    Sound_Player = GameObject.Find("SoundPlayer");
    FireEffect.enabled = false;
    FireEffect2.emit = false;
    DameTrigger.GetComponent<Collider>().enabled = false;
    Idle();
  }

  public virtual void Update()
  {
    if (Time.timeScale == 0.0)
      return;
    if (!(State == "idle"))
      return;
    // Fire takes priority over Pelk/Look. PelkTime starts at 0, so the first idle frame after
    // start already picks Pelk or Look.
    if (Time.time > FireTime)
      StartCoroutine_Auto(Fire());
    else if (Time.time > PelkTime)
    {
      if (Random.Range(0, 2) == 0)
        StartCoroutine_Auto(Pelk());
      else
        StartCoroutine_Auto(Look());
    }
    else
      Idle();
  }

  public virtual IEnumerator Fire()
  {
    State = "fire";
    animSprite.Play("EJ3_Damage");
    // The next fire is rescheduled when this fire begins, 5–7 s later, e.g. at time 10 it falls
    // between 15 and 17.
    FireTime = Time.time + 5f + Random.Range(0.0f, 2f);
    while (animSprite.isPlaying())
      yield return null;
    animSprite.Play("EJ3_Fire");
    FireEffect.enabled = true;
    FireEffect2.emit = true;
    DameTrigger.GetComponent<Collider>().enabled = true;
    while (animSprite.isPlaying())
      yield return null;
    DameTrigger.GetComponent<Collider>().enabled = false;
    FireEffect.enabled = false;
    FireEffect2.emit = false;
    Idle();
  }

  public virtual void Idle()
  {
    // The guard makes the repeated per-frame Idle() calls from Update cheap and keeps the idle
    // animation from restarting every frame.
    if (State == "idle")
      return;
    State = "idle";
    animSprite.Play("EJ3_Idle1");
  }

  public virtual IEnumerator Look()
  {
    State = "look";
    animSprite.Play("EJ3_Look");
    while (animSprite.isPlaying())
      yield return null;
    PelkTime = Time.time + 2f + Random.Range(0.0f, 2f);
    Idle();
  }

  public virtual IEnumerator Pelk()
  {
    State = "pelk";
    animSprite.Play("EJ3_Pelk");
    while (animSprite.isPlaying())
      yield return null;
    PelkTime = Time.time + 2f + Random.Range(0.0f, 2f);
    // Pelk chains straight into Look, whose own end resets PelkTime again and returns to idle.
    StartCoroutine_Auto(Look());
  }
}
