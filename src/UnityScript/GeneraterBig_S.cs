/*
 * Endlessly spawns Prefab clones near this object every Speed seconds after FirstWait. Each clone
 * gets its fall gravity, x limits and health, plus a downward push. A repeating timer set in Awake
 * makes Gravity steeper over time, so later clones fall faster.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GeneraterBig_S : MonoBehaviour
{	
	public GameObject Prefab;
	public float FirstWait = 1f;
	public float Speed = 1f;
	public float range = 1f;
	
	public int Health = 300;
	public float Gravity = -0.15f;
	public float Min_X = -5.5f;
	public float Max_X = 5.5f;
	public int DifficultTime = 20;
	public Vector2 DifficultGravity = new Vector2(0, -0.03f);
	private int StartTime;
	
	
	private Vector4 FinalOption = new Vector4(0, 0, 0, 0);
	
	public virtual IEnumerator Start () 
	{
		StartTime = (int)Time.time;
		yield return new WaitForSeconds(FirstWait);
		// Creates before waiting, so the first clone appears right after FirstWait.
		while(true){
			Create();
			yield return new WaitForSeconds(Speed);
		}
	}
	
	public virtual void Create(){
		var myclone = (GameObject)Instantiate(Prefab, new Vector3(transform.position.x+Random.Range(-range,range), transform.position.y+Random.Range(0f,range), transform.position.z), Quaternion.identity);	//Instantiate 오브젝트 위치조정 (Instantiate(오브젝트, (x,y,z), Quaternion.identity))
		FinalOption.x=Gravity;
		FinalOption.y=Min_X;
		FinalOption.z=Max_X;
		FinalOption.w=Health;
		
		myclone.SendMessage("AddOption",FinalOption);
		// The prefab needs a Rigidbody; with Gravity -0.15 the push is -7.5 on y.
		myclone.GetComponent<Rigidbody>().AddForce(0,Gravity*50,0);
		
	}
	
	
	public virtual void SurvivalOption(){
		// Only the y component is used: with the defaults, Gravity goes -0.15, -0.18, -0.21, one
		// step every 20 seconds.
		Gravity+=DifficultGravity.y;
	}
	
	public virtual void Awake(){
		InvokeRepeating("SurvivalOption",DifficultTime,DifficultTime);
	}
}
