/*
 * Spawns copies of Prefab at random offsets around this object: the first after FirstWait seconds,
 * then one every Speed seconds.
 */
using UnityEngine;

[System.Serializable]
public class Creator : MonoBehaviour {
	
	public GameObject Prefab;
	public int MaxNumber = 10;
	int Number_Cuont;
	public float FirstWait = 1;
	public float Speed = 1;
	public float range =1;
		
	void Create () {
		
		// The offset is up to ±range in x and from 0 to range upward in y.
		GameObject create =(GameObject) Instantiate (Prefab , new Vector3 (transform.position.x +Random.Range (-range,range) 
															,transform.position.y+Random.Range (0 , range) 
															, transform.position.z) , Quaternion.identity);
		
		Number_Cuont ++;
		
		// The check runs after spawning, so one copy is made even when MaxNumber is 0 or less.
		if (Number_Cuont >= MaxNumber ) CancelInvoke ("Create");
	} 
	
	void Awake () {
		
		InvokeRepeating("Create" , FirstWait , Speed);	
		
	}
}
