/*
 * On Start, writes score under the PlayerPrefs key "L" + LevelNumber + "_Score", so "L1_Score" =
 * 100 with the defaults.
 */
using UnityEngine;

[System.Serializable]
public class ScoreChangTester : MonoBehaviour
{
	
	public int LevelNumber;
	
	public int score;
	
	public ScoreChangTester ()
	{
		this.LevelNumber = 1;
		this.score = 100;
	}
	
	public virtual void Start ()
	{
		PlayerPrefs.SetInt ("L" + this.LevelNumber + "_Score", (int)this.score);
	}
}
