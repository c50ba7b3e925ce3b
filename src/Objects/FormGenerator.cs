/*
 * Waits FirstWait seconds, then starts one spawn coroutine for each flag that is set. Each
 * coroutine places Prefab copies one unit apart along x and sends them AddForces, and the sideways
 * ones also send AddSin; the enemy classes take these messages. All the coroutines share
 * Number_Cuont, so if several flags are set they make MaxNumber objects between them, not each.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FormGenerator : MonoBehaviour {
	
	public GameObject Prefab;
	public int MaxNumber = 10;
	int Number_Cuont;
	public float FirstWait = 1;
	
	public bool LineForm = true;
	public bool LeftToRight ;
	public bool RightToLeft ;
	
	
	public Vector2 Gravity = new Vector2 (0,0);
	public  float Sin_Speed;
	public float Sin_Min_X;
	public  float Sin_Max_x;
	
	IEnumerator Start () {
		
		yield return new WaitForSeconds (FirstWait);
		if ( LineForm ) StartCoroutine (Create_Line ());
		if ( LeftToRight) StartCoroutine (Create_Left ());
		if ( RightToLeft)  StartCoroutine (Create_Right ());
	}
	
	/// <summary>
	/// Spawns one copy per frame. Example: a count of 3 places it at x+3.
	/// </summary>
	IEnumerator Create_Line () {		
		while (Number_Cuont < MaxNumber ) {
			
			GameObject create =(GameObject) Instantiate (Prefab , new Vector3 (transform.position.x +Number_Cuont
					,transform.position.y, transform.position.z) 
					, Quaternion.identity);
			create.SendMessage ("AddForces",Gravity);	
			
			Number_Cuont ++;
			yield return null;
		}	
	}
	
	IEnumerator Create_Left () {		
		while (Number_Cuont < MaxNumber ) {
			GameObject create =(GameObject) Instantiate (Prefab , new Vector3 (transform.position.x +Number_Cuont
					,transform.position.y, transform.position.z) 
					, Quaternion.identity);
			// Packs speed, minimum and maximum into x, y and z, the order AddSin unpacks them in.
			create.SendMessage ("AddSin",new Vector3 (Sin_Speed, Sin_Min_X,Sin_Max_x));
			create.SendMessage ("AddForces",Gravity);	
			Number_Cuont ++;
			yield return new WaitForSeconds (0.2f);
		}		
	}
	
	/// <summary>
	/// Mirrors Create_Left, stepping toward negative x every 0.2 seconds.
	/// </summary>
	IEnumerator Create_Right () {		
		while (Number_Cuont < MaxNumber ) {
			GameObject create =(GameObject) Instantiate (Prefab , new Vector3 (transform.position.x -Number_Cuont
					,transform.position.y, transform.position.z) 
					, Quaternion.identity);
			create.SendMessage ("AddSin",new Vector3 (Sin_Speed, Sin_Min_X,Sin_Max_x));
			create.SendMessage ("AddForces",Gravity);	
			
			Number_Cuont ++;
			yield return new WaitForSeconds (0.2f);
		}		
	}
}
