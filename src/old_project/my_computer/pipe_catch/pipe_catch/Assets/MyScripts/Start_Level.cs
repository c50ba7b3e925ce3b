/*
 * Level-select button for the scene at build index Level_Number. It stays locked while PlayerPrefs
 * "LevelCount" is below that number, showing GUI_OFF and ignoring clicks. Once unlocked, a click
 * squeezes the button, sets Menu_Controler.State to "World1" and loads the scene after 0.2 s.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Start_Level : MonoBehaviour
{
	public int Level_Number;

	private float button_scale_X;

	private float button_scale_Y;

	public GUIText ScoreText;

	public Texture2D GUI_OFF;

	public Start_Level()
	{
		Level_Number = 1;
	}

	public void Start()
	{
		// For example, LevelCount 3 locks Level_Number 4 but not Level_Number 3.
		if (PlayerPrefs.GetInt("LevelCount") < Level_Number)
		{
			GetComponent<GUITexture>().texture = GUI_OFF;
		}
		Score();
		button_scale_X = transform.localScale.x;
		button_scale_Y = transform.localScale.y;
	}

	public IEnumerator OnMouseUp()
	{
		if (PlayerPrefs.GetInt("LevelCount") >= Level_Number)
		{
			transform.localScale = new Vector3(0.02f, 0.04f, transform.localScale.z);
			Menu_Controler.State = "World1";
			yield return new WaitForSeconds(0.2f);
			transform.localScale = new Vector3(button_scale_X, button_scale_Y, transform.localScale.z);
			Application.LoadLevel(Level_Number);
		}
	}

	/// <summary>
	/// Only numbers 1 to 8 map to the saved keys "L1_Score" to "L8_Score". Any other number leaves
	/// ScoreText unchanged, and a missing key shows 0.
	/// </summary>
	public void Score()
	{
		if (Level_Number == 1)
		{
			ScoreText.text = PlayerPrefs.GetInt("L1_Score").ToString();
		}
		if (Level_Number == 2)
		{
			ScoreText.text = PlayerPrefs.GetInt("L2_Score").ToString();
		}
		if (Level_Number == 3)
		{
			ScoreText.text = PlayerPrefs.GetInt("L3_Score").ToString();
		}
		if (Level_Number == 4)
		{
			ScoreText.text = PlayerPrefs.GetInt("L4_Score").ToString();
		}
		if (Level_Number == 5)
		{
			ScoreText.text = PlayerPrefs.GetInt("L5_Score").ToString();
		}
		if (Level_Number == 6)
		{
			ScoreText.text = PlayerPrefs.GetInt("L6_Score").ToString();
		}
		if (Level_Number == 7)
		{
			ScoreText.text = PlayerPrefs.GetInt("L7_Score").ToString();
		}
		if (Level_Number == 8)
		{
			ScoreText.text = PlayerPrefs.GetInt("L8_Score").ToString();
		}
	}
}
