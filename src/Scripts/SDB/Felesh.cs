/*
 * When the Player enters the trigger, sends the Player a "GoToFelesh" message with seven floats
 * taken from the marker points and Direction. It then moves triggering over to OtherFlesh, and
 * after one second turns both objects 180 degrees about y. Collid, if assigned, is switched off
 * during that second.
 */
using UnityEngine;
using System.Collections;
	


[System.Serializable]
public class Felesh : MonoBehaviour 
{
	public Transform Point1;
	public Transform Point1B;
	public Transform Point2;
	public Transform Point2B;
	public Transform OtherFlesh;
	public Transform Collid;
	public int Direction=1;
	private GameObject _Player;
    private float[] Info;
	
	public virtual void  Start ()
	{
		_Player=GameObject.Find("Player");
        // Reused on every trigger, so the receiver gets the same array instance each time.
        Info = new float[7];

	}

	public virtual void  Update ()
	{
	}

	public virtual void  OnTriggerEnter (Collider other)
	{
		if ((other.gameObject.tag=="Player"))
		{
			StartCoroutine(Move());
		}
	}

	public virtual IEnumerator Move()
	{
		// Layout: 0-1 Point1 x,y; 2-3 Point2 x,y; 4 Point1B x; 5 Point2B x; 6 Direction as a
		// float.
		Info[0]=Point1.transform.position.x;
		Info[1]=Point1.transform.position.y;
		Info[2]=Point2.transform.position.x;
		Info[3]=Point2.transform.position.y;
		Info[4]=Point1B.transform.position.x;
		Info[5]=Point2B.transform.position.x;
		Info[6]=Direction;

		
		_Player.SendMessage("GoToFelesh",Info);
		// Turning off this collider stops a second entry from starting the move again, and
		// OtherFlesh becomes the active trigger.
		GetComponent<Collider>().enabled=false;
		OtherFlesh.GetComponent<Collider>().enabled=true;
		if (Collid)
		{
			Collid.GetComponent<Collider>().enabled=false;
		}
		yield return new WaitForSeconds (1);
		Vector3 angles = transform.eulerAngles;
		angles.y += 180;
		transform.eulerAngles=angles;
		Vector3 otherAngles = OtherFlesh.transform.eulerAngles;
		otherAngles.y += 180;
		OtherFlesh.transform.eulerAngles=otherAngles;
		if (Collid)
		{
			Collid.GetComponent<Collider>().enabled=true;
		}
	}
}
