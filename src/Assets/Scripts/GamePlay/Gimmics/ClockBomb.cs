/*
 * Runs a timed bomb. A rigidbody gets a one-off downward push at spawn, then a constant force
 * every unpaused frame. After Wait seconds it plays its explosion, enables the damage trigger for
 * one frame, asks the sound player for CircleFx and destroys itself. Spawners tune it through
 * AddForces and AddOption.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class ClockBomb : MonoBehaviour
{
  public tk2dAnimatedSprite animSprite;
  public float Wait = 2f;
  private float ForceX;
  public Collider DamageTrigger;
  public float ForceY = -2f;
  public float FirstForceY = -2f;
  private GameObject Sound_Player;

  public virtual void Awake()
  {
    animSprite = (tk2dAnimatedSprite)GetComponent(typeof (tk2dAnimatedSprite));
  }

  public virtual IEnumerator Start()
  {
    Sound_Player = GameObject.Find("SoundPlayer");
    GetComponent<Rigidbody>().AddForce(0.0f, FirstForceY, 0.0f);
    // The delay is read here when Start first runs, so AddOption must be called before Start, e.g.
    // right after Instantiate in the same frame.
    yield return new WaitForSeconds(Wait);
    StartCoroutine_Auto(Expload());
  }

  public virtual void AddForces(Vector2 Gravity)
  {
    ForceX = Gravity.x;
    ForceY = Gravity.y;
  }

  public virtual void AddOption(Vector3 Option)
  {
    // Only the y component of the option is used, as the fuse time in seconds.
    Wait = Option.y;
  }

  public virtual void Update()
  {
    if (Time.timeScale == 0.0)
      return;
    GetComponent<Rigidbody>().AddForce(ForceX, ForceY, 0.0f);
  }

  public virtual IEnumerator Expload()
  {
    animSprite.Play("CM_Expload");
    while (animSprite.isPlaying())
      yield return null;
    StartCoroutine_Auto(Destroyer());
  }

  public virtual IEnumerator Destroyer()
  {
    DamageTrigger.enabled = true;
    // The trigger stays enabled for one frame before the object is destroyed, giving contacts that
    // frame to register.
    yield return null;
    Sound_Player.SendMessage("CircleFx", transform.position);
    Object.Destroy(gameObject);
  }
}
