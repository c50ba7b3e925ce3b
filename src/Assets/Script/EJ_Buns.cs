/*
 * Raises this object and shakes the Bals children while it stays in a Trigger collider. It eases
 * back to its starting height, with the Bals unrotated, once the trigger is left or Fire1 is
 * released.
 */
using UnityEngine;

[System.Serializable]
public class EJ_Buns : MonoBehaviour 
{
public float Max_Y = 0.3f;
public GameObject[] Bals;
public float Bals_Speed = 5;
bool InTrigger;
/// <summary>
/// Resting local y, recorded in Start; both raised and lowered targets are measured from it.
/// </summary>
float My_Y;
/// <summary>
/// Shared SmoothDamp velocity, so switching between rising and falling keeps a smooth speed.
/// </summary>
float yVelocity = 0.0f;

public virtual void Start (){
	My_Y = transform.localPosition.y;
}

public virtual void Update (){
	// Releasing Fire1 cancels the raised state even while still inside the trigger.
	if (!Input.GetButton("Fire1")) InTrigger = false;
	
	if (InTrigger==false){
		float add = Mathf.SmoothDamp (transform.localPosition.y, My_Y, ref yVelocity, 0.3f);
		Vector3 add2;
		transform.localPosition = add2 = new Vector3(transform.localPosition.x, add,transform.localPosition.z);
		for (var i = 0; i < Bals.Length; i++) {
			 int add3 = 0;
			 Vector3 add4;
			 Bals[i].transform.localEulerAngles = add4 = new Vector3(Bals[i].transform.localEulerAngles.x, Bals[i].transform.localEulerAngles.y, add3);
		}
	}
}

public virtual void  OnTriggerStay ( Collider  other  ){
	if (other.gameObject.tag == "Trigger") {
		InTrigger = true;
		float add = Mathf.SmoothDamp (transform.localPosition.y, My_Y+Max_Y, ref yVelocity, 0.5f);
		Vector3 add2;
		transform.localPosition= add2 = new Vector3(transform.localPosition.x, add, transform.localPosition.z);
		 // t swings between 0 and 1, completing Bals_Speed cycles per second.
		 var t = Mathf.Cos(Time.time * Bals_Speed * 2 * Mathf.PI) * 0.5f + 0.5f;
		for (var i = 0; i < Bals.Length; i++) {
			 // The constants cancel, leaving a random z angle in [-20, 0] when t is 1, in [0, 20]
			 // when t is 0, and a mix between.
			 var zRot = -20 + Random.Range(0f, -20f) * t + 20 + Random.Range(0f, 20f) * (1 - t);
			 Vector3 add3;
			Bals[i].transform.localEulerAngles = add3 = new Vector3(Bals[i].transform.localEulerAngles.x, Bals[i].transform.localEulerAngles.y, zRot); 
		}
	}
}

public virtual void  OnTriggerExit ( Collider  other  ){
	if (other.gameObject.tag == "Trigger") InTrigger = false;
}
}
