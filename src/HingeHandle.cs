/*
 * Sends "Open" to Lola every frame the hinge angle is past AngleLimit in either direction, for
 * example beyond ±55 degrees.
 */
using UnityEngine;

[System.Serializable]
public class HingeHandle : MonoBehaviour
{
	public GameObject Lola;
	public int AngleLimit = 55;
	public virtual void  Start (){
	}

	public virtual void  Update (){
		if (this.GetComponent<HingeJoint>().angle > this.AngleLimit || this.GetComponent<HingeJoint>().angle < -this.AngleLimit) 
		{
			this.Lola.SendMessage( "Open" );
		}
	}
}
