using UnityEngine;
using System.Collections;

[System.Serializable]
public class Generater_Onec : MonoBehaviour
{
	public GameObject Prefab;
	public int MaxNumber = 50;
	private int GeneratNumber;	//myClone 생성 수
	public float FirstWait = 1f;	//FirstWait 시간 선언 초기값 설정
	public float Speed = 1f;	//Speed 시간 선언 초기값 설정
	public float range = 1f;
	public float ScaleRange = 0;
	public float MaxSpeed = -3f;

	public Vector2 Gravity = new Vector2(0, 0);
	public Vector2 RandomGravity = new Vector2(0, -0.03f);
	private bool Stop = false;
	
	
	private Vector3 FinalGravity = new Vector3(0, 0, 0);
	
	public virtual IEnumerator Start () 
	{	//MonoBehaviour의 일부 기능 -코루틴 생산자(MonoBehaviour 코루틴지원) (Start,Update,FixedUpdate,LateUpdate etc)
		GeneratNumber =0;
		yield return new WaitForSeconds(FirstWait);	//yield 종료 자료 반환 후 시간지연
		
		// Exactly MaxNumber clones are made. Paused passes still wait Speed but add nothing to the
		// count.
		while(GeneratNumber<MaxNumber){
			yield return new WaitForSeconds(Speed);
			if(Stop ==false){
				GeneratNumber++;
				Create();
			}
		}
	}
	
	public virtual void Create(){
		var myclone = (GameObject)Instantiate(Prefab, new Vector3(transform.position.x+Random.Range(-range,range), transform.position.y+Random.Range(0f,range), transform.position.z), Quaternion.identity);	//Instantiate 오브젝트 위치조정 (Instantiate(오브젝트, (x,y,z), Quaternion.identity))
		// With the default ScaleRange of 0 the offset is always 0, so the scale stays as the
		// prefab's.
		var BondScale = Random.Range(-ScaleRange/2,ScaleRange);
		Vector3 scale = myclone.transform.localScale;
		scale.x += BondScale;
		scale.y += BondScale;
		myclone.transform.localScale = scale;
		
		FinalGravity.x = Gravity.x+Random.Range(0f,RandomGravity.x);
		// With Gravity at 0, the pull comes only from the random part: 0 to RandomGravity.y, e.g.
		// 0 to -0.03.
		FinalGravity.y = Gravity.y+Random.Range(0f,RandomGravity.y);
		// MaxSpeed rides in z and reaches AddForces with the gravity.
		FinalGravity.z = MaxSpeed;
		
		myclone.SendMessage("AddForces",FinalGravity);
		
	}
	
	/// <summary>
	/// Pausing delays spawns without lowering the total.
	/// </summary>
	public virtual IEnumerator StopGenerate(int time){
		Stop =true;
		yield return new WaitForSeconds(time);
		Stop =false;
	}
}
