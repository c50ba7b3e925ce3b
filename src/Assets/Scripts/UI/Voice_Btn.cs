/*
 * Sound toggle. Start shows Textur_OFF when the saved Game_Volume is 0. Each release flips
 * AudioListener.volume between 0 and 1, swaps the texture and saves the new value.
 */
using UnityEngine;

public class Voice_Btn : MonoBehaviour
{
	private float button_scale_X;
	
	private float button_scale_Y;
	
	public Texture2D Textur_OFF;
	
	private Texture2D Textur_ON;
	
	public virtual void Start()
	{
		button_scale_X = transform.localScale.x;
		button_scale_Y = transform.localScale.y;
		Textur_ON = ((GetComponent<GUITexture>().texture as Texture2D) as Texture2D);
		// GetInt returns 0 for a missing key, so with nothing saved the button starts on the off
		// texture. Start does not set AudioListener.volume itself.
		if (PlayerPrefs.GetInt("Game_Volume") == 0)
		{
			GetComponent<GUITexture>().texture = Textur_OFF;
		}
		else
		{
			GetComponent<GUITexture>().texture = Textur_ON;
		}
	}
	
	public virtual void OnMouseUp()
	{
		Time.timeScale = 0.1f;
		if (AudioListener.volume == 0)
		{
			AudioListener.volume = 1f;
			GetComponent<GUITexture>().texture = Textur_ON;
		}
		else
		{
			AudioListener.volume = 0f;
			GetComponent<GUITexture>().texture = Textur_OFF;
		}
		// The volume is 0 or 1 here, so the int cast saves exactly 0 or 1.
		PlayerPrefs.SetInt("Game_Volume", (int) AudioListener.volume);
		// The handler ends with time stopped and InMenu cleared.
		Time.timeScale = 0f;
		GameControler.InMenu = false;
	}
	
	public Voice_Btn()
	{
	}
}
