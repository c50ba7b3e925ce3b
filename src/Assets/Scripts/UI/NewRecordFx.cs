/*
 * Plays the Textures array as a flipbook on the GUITexture at 25 frames per second, then hides the
 * GUITexture.
 */
using System.Collections;
using UnityEngine;

public class NewRecordFx : MonoBehaviour
{
	public Texture2D[] Textures;
	
	public virtual IEnumerator Go()
	{
		GetComponent<GUITexture>().enabled = true;
		float T = Time.realtimeSinceStartup;
		int N = 0;
		while (N < Textures.Length)
		{
			GetComponent<GUITexture>().texture = Textures[N];
			// N comes from real elapsed time, so the animation runs even when timeScale is 0. For
			// example, 0.2 seconds gives index 5, and frames can be skipped on slow updates.
			N = (int) ((Time.realtimeSinceStartup - T) * 25f);
			yield return null;
		}
		GetComponent<GUITexture>().enabled = false;
	}
}
