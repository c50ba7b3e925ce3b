/*
 * Spawns Prefab copies in a self-sustaining chain. Start drops the first one 0.8 units below this
 * object. Each Shoot sends its object "Enable" and then calls Create, which spawns the next copy
 * and slides it down through Move before that copy's own Shoot runs. Number_Cuont stops the chain
 * at MaxNumber, but in Survival mode it never grows, so the chain has no end.
 */
using UnityEngine;

using System.Collections;
[System.Serializable]
public class GhandilCreator : MonoBehaviour
{
	public GameObject Prefab;
	public float FirstWait = 1;
	public float Speed = 1;
	public int MaxNumber = 10;
	public int Gravity = -100;
	public float ScaleRange = 0.2f;
	public bool Survival = false;
	private int Number_Cuont = 0;
	public virtual void  Start (){
		GameObject Ob = (GameObject)Instantiate(Prefab, new Vector3(this.transform.position.x, this.transform.position.y - 0.8f, this.transform.position.z), Quaternion.identity);
		var Rand = Random.Range(-this.ScaleRange, this.ScaleRange);
		Vector3 scale = Ob.transform.localScale;
		scale.x += Rand;
		scale.y += Rand;
		Ob.transform.localScale = scale;
		if (!Survival) 
		{
			Number_Cuont++;
		}
		StartCoroutine(Shoot( Ob, FirstWait ));
	}

	public virtual void  Create (){
		if (Number_Cuont < MaxNumber) 
		{
			GameObject Ob = (GameObject)Instantiate(Prefab, this.transform.position, Quaternion.identity);
			// The range leans toward growth: with ScaleRange 0.2 the offset falls between -0.1 and
			// 0.2, while Start uses -0.2 to 0.2.
			var Rand = Random.Range(-this.ScaleRange/2, this.ScaleRange);
			Vector3 scale = Ob.transform.localScale;
			scale.x += Rand;
			scale.y += Rand;
			Ob.transform.localScale = scale;
			if (!Survival) 
			{
				Number_Cuont++;
			}
			StartCoroutine(Move( Ob ));
		}
	}

	public virtual IEnumerator Move ( GameObject obj  ){
		var pos = obj.transform.position.y - 1;
		// Lerp only approaches pos, so the loop exits 0.2 above it, which is 0.8 below the spawn
		// point and the same offset Start uses.
		while ( obj.transform.position.y > pos + 0.2f ) 
		{
			Vector3 position = obj.transform.position;
			position.y = Mathf.Lerp(obj.transform.position.y, pos, Time.deltaTime * 3);
			obj.transform.position = position;
			yield return null;
		}
		StartCoroutine(Shoot( obj, Speed ));
	}

	public virtual IEnumerator Shoot ( GameObject obj , float  S  ){
		yield return new WaitForSeconds (S);
        obj.SendMessage("Enable");
		yield return new WaitForSeconds (1.5f);
		Create ();
	}
}
