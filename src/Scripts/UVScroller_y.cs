/*
 * Each frame scrolls the bump map and the main texture vertically by game time.
 */
using UnityEngine;

[System.Serializable]
public class UVScroller_y : MonoBehaviour
{
	
	
	public float scrollSpeed;
	
	
	public UVScroller_y ()
	{
		this.scrollSpeed = 0.1f;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		Renderer rend = this.GetComponent<Renderer> ();
		// Sets the Depth flag on the main camera's depth texture mode and keeps any flags already
		// set there.
		if (rend.material.shader.isSupported) {
			((Camera)Camera.main).depthTextureMode = (DepthTextureMode)((int)((Camera)Camera.main).depthTextureMode | (int)DepthTextureMode.Depth);
		}
		float a = (float)Time.time * (float)this.scrollSpeed;
		// The bump map moves at two thirds of the main texture's speed: at time 3 with speed 0.1,
		// the offsets are 0.2 and 0.3.
		rend.material.SetTextureOffset ("_BumpMap", new Vector2 (0f, a / 1.5f));
		rend.material.SetTextureOffset ("_MainTex", new Vector2 (0f, a));
	}
}
