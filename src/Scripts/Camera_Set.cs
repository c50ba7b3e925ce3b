using UnityEngine;

[System.Serializable]
public class Camera_Set : MonoBehaviour
{
	
	
	public GameObject mainCamera;
	
	// Use this for initialization
	public virtual void Start ()
	{
		float a = 8.782926f;
		float b = -36.2440758f;
		float c = 48.45106f;
		float aspect = (float)Screen.width / Screen.height;
		// Quadratic fit in aspect ratio. For example, 16:9 (1.778) gives 11.78, which rounds to
		// 12, so the size is 4.
		float size = Mathf.Round (a * Mathf.Pow (aspect, 2) + b * aspect + c) / 3;
		this.mainCamera.GetComponent<Camera> ().orthographicSize = size;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		
	}	
}
