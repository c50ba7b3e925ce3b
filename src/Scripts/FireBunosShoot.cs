/*
 * Moves the object toward negative x at 10 units per second and destroys it after 200 frames.
 */
using UnityEngine;

[System.Serializable]
public class FireBunosShoot : MonoBehaviour
{
	private float Cuont;

	public void Start()
	{	
	}
	
	public void Update () {
		Vector3 position = transform.position;
		position.x = transform.position.x - 10 * Time.deltaTime;
		transform.position = position;
	    // It counts frames, not seconds, so the lifetime varies with frame rate.
	    Cuont = Cuont + 1;
     if (Cuont > 200)
	   Destroy(gameObject);
	}
}
