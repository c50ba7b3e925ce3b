/*
 * Each frame turns the object about its z axis toward the object named "Player", found once in
 * Start, with a Slerp whose rate grows with the angle still to turn.
 */
using UnityEngine;

[System.Serializable]
public class FollowTest : MonoBehaviour
{
	
	public float SmoothFolow;
	
	 private GameObject _Player;
	
	public FollowTest ()
	{
		this.SmoothFolow = 1f;
	}
	
	// Use this for initialization
	public virtual void Start ()
	{
		this._Player = GameObject.Find ("Player");
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		Vector3 direction = (this._Player.transform.position - this.transform.position).normalized;
		float angle = Mathf.Atan2 (direction.y, direction.x) * Mathf.Rad2Deg;
		Quaternion rotation = default(Quaternion);
		rotation.eulerAngles = new Vector3 (0, 0, angle + 90);
		float gap = Quaternion.Angle (this.transform.rotation, rotation);
		// Example: with SmoothFolow 1, a 100 degree gap gives speed 2, and a gap below 50 degrees
		// gives less than SmoothFolow.
		float speed = this.SmoothFolow + (gap / 50 - 1);
		this.transform.rotation = Quaternion.Slerp (this.transform.rotation, rotation, Time.deltaTime * speed);
	}	
}
