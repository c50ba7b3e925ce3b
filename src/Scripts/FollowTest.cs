using UnityEngine;

[System.Serializable]
public class FollowTest : MonoBehaviour
{
	
	public float SmoothFolow;
	
	 private GameObject _Player;
	
	public FollowTest ()
	{
		this.SmoothFolow = (float)1;
	}
	
	// Use this for initialization
	public virtual void Start ()
	{
		this._Player = GameObject.Find ("Player");
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		Vector3 a = (this._Player.transform.position - this.transform.position).normalized;
		float b = Mathf.Atan2 (a.y, a.x) * 57.2957764f;
		Quaternion g;
		g = (Quaternion)default(Quaternion);
		Quaternion r = g;
		r.eulerAngles = new Vector3 ((float)0, (float)0, b + (float)90);
		float w = Quaternion.Angle (this.transform.rotation, r);
		float x = this.SmoothFolow + (w / (float)50-(float)1);
		this.transform.rotation = Quaternion.Slerp (this.transform.rotation, r, Time.deltaTime * x);
	}	
}
