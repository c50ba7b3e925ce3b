using UnityEngine;	//사용 네임스페이스 선언
using System.Collections;	//코루틴 네임스페이스 선언


[System.Serializable]
public class Generater_First : MonoBehaviour
{	//MonoBehaviour 클래스 상속 유니티 게임 오브젝트 컴포넌트 (Abstract), 컴포넌트의 모든 특성 사용가능
	public GameObject Prefab;	//Prefab 오브젝트 에디터에서 선언
	public int MaxNumber = 10;
	private int GeneratNumber;	//myClone 생성 수
	public float FirstWait = 0.01f;	//FirstWait 시간 선언 초기값 설정
	public float Speed = 0.5f;	//Speed 시간 선언 초기값 설정
	public float range = 5f;
	public float ScaleRange = 0.5f;
	public float MaxSpeed = -2f;

	public Vector2 Gravity = new Vector2(0, -0.15f);
	public Vector2 RandomGravity = new Vector2(0, -0.03f);
	private bool Stop = false;
	
	
	private Vector3 FinalGravity = new Vector3(0, 0, 0);
	
	public virtual IEnumerator Start () 
	{	//MonoBehaviour의 일부 기능 -코루틴 생산자(MonoBehaviour 코루틴지원) (Start,Update,FixedUpdate,LateUpdate etc)
		GeneratNumber =0;
		yield return new WaitForSeconds(FirstWait);	//yield 종료 자료 반환 후 시간지연
		
		// The count rises only on real spawns, so exactly MaxNumber clones appear. Paused
		// iterations still wait Speed.
		while(GeneratNumber<MaxNumber){
			yield return new WaitForSeconds(Speed);
			if(Stop ==false){
				GeneratNumber++;
				Create();
			}
		}
	}
	
	public virtual void Create(){
		// The vertical spread is range/8, e.g. range 5 gives 0 to 0.625 up, against -5 to 5
		// across.
		var myclone = (GameObject)Instantiate(Prefab, new Vector3(transform.position.x+Random.Range(-range,range), transform.position.y+Random.Range(0f,range/8), transform.position.z), Quaternion.identity);	//Instantiate 오브젝트 위치조정 (Instantiate(오브젝트, (x,y,z), Quaternion.identity))
		// With ScaleRange 0.5, the x and y scale change by -0.25 to 0.5.
		var BondScale = Random.Range(-ScaleRange/2,ScaleRange);
		Vector3 scale = myclone.transform.localScale;
		scale.x += BondScale;
		scale.y += BondScale;
		myclone.transform.localScale = scale;
		
		FinalGravity.x = Gravity.x+Random.Range(0f,RandomGravity.x);
		// The random part moves toward RandomGravity.y, e.g. -0.15 plus 0 to -0.03 gives -0.15 to
		// -0.18.
		FinalGravity.y = Gravity.y+Random.Range(0f,RandomGravity.y);
		// z carries MaxSpeed, not a gravity part, packed into the same vector for AddForces.
		FinalGravity.z = MaxSpeed;
		
		myclone.SendMessage("AddForces",FinalGravity);
		
	}
	
	/// <summary>
	/// Spawns skipped during the pause are not counted and are made up later.
	/// </summary>
	public virtual IEnumerator StopGenerate(int time){
		Stop =true;
		yield return new WaitForSeconds(time);
		Stop =false;
	}
}
