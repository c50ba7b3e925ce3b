/*
 * Spawns at most MaxNumber Prefab copies on a repeating timer. Each copy is placed at a random
 * offset around and above the generator, turned to -90 degrees on x, and sent its force and
 * timings by message.
 */
using UnityEngine;

[System.Serializable]
public class BonusGenerator : MonoBehaviour {
	
	public GameObject Prefab;
	public int		MaxNumber=1;
	private int		Number_Cuont;
	public	float	FirstWait=1;
	public	float	Speed =1;
	public	float 	range=1;
	public Vector2 Gravity = new Vector2(0,0);
	public float	BonusFirstWait ;
	public float	BonusWait ;

	public void Create () {

		// Once the limit is reached, the next call stops the timer. With MaxNumber 1, the first
		// call spawns and the second cancels.
		if (Number_Cuont>=MaxNumber)		CancelInvoke("Create");
		else{
		
			Number_Cuont++;
			// instantiate: sets the position and orientation for the new spawned object.
			GameObject	NewMeteor=(GameObject)Instantiate(Prefab, new Vector3(transform.position.x + Random.Range(-range,range),transform.position.y+ Random.Range(0,range),transform.position.z), Quaternion.identity );
			
			//Fix Rotate
			Vector3	Rotate = NewMeteor.transform.eulerAngles;
			Rotate.x=-90;
			NewMeteor.transform.eulerAngles = Rotate;
			
			NewMeteor.SendMessage("AddForces",Gravity);
			//Send Option
			NewMeteor.SendMessage("AddOption",new Vector3(BonusFirstWait,BonusWait,0));
		}
	}
	
	public void Awake () {
		InvokeRepeating("Create",FirstWait,Speed);
	}


}
