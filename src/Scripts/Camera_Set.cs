using UnityEngine;

[System.Serializable]
public class Camera_Set : MonoBehaviour
{
	
	
	public GameObject mainCamera;
	
	public Camera_Set ()
	{
	}
	
	// Use this for initialization
	public virtual void Start ()
	{
		float a = 8.782926f;
		float b = (-36.2440758f);
		float g = 48.45106f;
		float r = (float)Screen.width;
		float w = (float)Screen.height;
		float x;
		x = (float)default(float);
		x = r / w;
		float y;
		y = (float)default(float);
		y = (float)Mathf.Round (a * Mathf.Pow (x, (float)2) + b * x + g) / (float)3;
		this.mainCamera.GetComponent<Camera> ().orthographicSize = (float)y;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		
	}	
}
