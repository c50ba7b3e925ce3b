/*
 * Spawns one of two prefabs, but only while outside calls have enabled it. Each clone gets
 * gravity, x limits and health through AddOption, plus a downward push. Start polls every Speed
 * seconds and creates only when Enable is set and Stop is clear. GenerateEnable and GenerateTimer
 * pick the prefab type and turn spawning on, GenerateDisable turns it off, StopGenerate pauses it,
 * and SetOption replaces the limits, health and interval.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Generater_BigTimer : MonoBehaviour
{
	public GameObject Prefab1;
	public GameObject Prefab2;
	public int Speed = 15;
	public float range = 1f;
	
	public int Health = 300;
	public float Gravity = -0.15f;
	public float Min_X = -5.5f;
	public float Max_X = 5.5f;
	public int DifficultTime = 20;
	public Vector2 DifficultGravity = new Vector2(0, -0.03f);
	
	private int EnemyType = 1;
	private bool Stop = false;
	
	private Vector4 FinalOption = new Vector4(0, 0, 0, 0);
	
	public virtual IEnumerator Start () 
	{
		while(true){
			// Speed is read when each wait starts, so a SetOption change applies from the next
			// wait.
			yield return new WaitForSeconds(Speed);
			if(Stop==false&&Enable==true)
			Create();
		}
	}
	
	private bool Enable = false;
	
	public virtual void Create(){
		GameObject myclone = null;
		// Only types 1 and 2 choose a prefab.
		if(EnemyType==1)
		 myclone = (GameObject)Instantiate(Prefab1, new Vector3(transform.position.x+Random.Range(-range,range), transform.position.y+Random.Range(0f,range), transform.position.z), Quaternion.identity);	//Instantiate 오브젝트 위치조정 (Instantiate(오브젝트, (x,y,z), Quaternion.identity))
		
		if(EnemyType==2)
		 myclone = (GameObject)Instantiate(Prefab2, new Vector3(transform.position.x+Random.Range(-range,range), transform.position.y+Random.Range(0f,range), transform.position.z), Quaternion.identity);
		
		FinalOption.x=Gravity;
		FinalOption.y=Min_X;
		FinalOption.z=Max_X;
		FinalOption.w=Health;
		
		myclone.SendMessage("AddOption",FinalOption);
		myclone.GetComponent<Rigidbody>().AddForce(0,Gravity*50,0);
		
	}
	
	
	public virtual void SurvivalOption(){
		Gravity+=DifficultGravity.y;
	}
	public virtual IEnumerator StopGenerate(int time){
		Stop =true;
		yield return new WaitForSeconds(time);
		Stop =false;
	}
	
	public virtual IEnumerator GenerateEnable(int Type){
		Enable = true;
		EnemyType=Type;
		yield return new WaitForSeconds(1.5f);
		// Gives one clone 1.5 seconds after enabling, in addition to the periodic ones.
		if(Stop==false&&Enable==true)
		Create();
	}
	public virtual void GenerateDisable(){
		Enable = false;
	}
	
	public virtual IEnumerator GenerateTimer(int time, int Type){
		Enable = true;
		EnemyType=Type;
		yield return new WaitForSeconds(time);
		// Clears Enable when its own time ends, even if another enabling call came later.
		Enable = false;
	}
	
	/// <summary>
	/// The order differs from the AddOption vector: here x and y are the limits, z is health and w
	/// is the interval. z and w are truncated to int, so 2.9 becomes 2.
	/// </summary>
	public virtual void SetOption(Vector4 Option){
		Min_X=Option.x;
		Max_X=Option.y;
		Health=(int)Option.z;
		Speed=(int)Option.w;
	}
	
	public virtual void Awake(){
		InvokeRepeating("SurvivalOption",DifficultTime,DifficultTime);
	}
}
