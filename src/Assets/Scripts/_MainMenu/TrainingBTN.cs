/*
 * Training button. On press it grows by 0.15 for 0.2 seconds, shrinks back and sends Load with
 * Level_Number + 60 to LevelLoader, without any lock check.
 */
using System.Collections;
using UnityEngine;

public class TrainingBTN : MonoBehaviour
{
	public int Level_Number;
	
	public TrainingBTN()
	{
		Level_Number = 1;
	}
	
	public virtual IEnumerator OnMouseDown()
	{
		transform.localScale = transform.localScale + new Vector3(0.15f, 0.15f, 0);
		yield return new WaitForSeconds(0.2f);
		transform.localScale = transform.localScale - new Vector3(0.15f, 0.15f, 0);
		GameObject.Find("LevelLoader").SendMessage("Load", Level_Number + 60);
	}
}
