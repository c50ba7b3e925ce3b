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
		Info[0]=Point1.transform.position.x;
		Info[1]=Point1.transform.position.y;
		Info[2]=Point2.transform.position.x;
		Info[3]=Point2.transform.position.y;
		Info[4]=Point1B.transform.position.x;
		Info[5]=Point2B.transform.position.x;
		Info[6]=Direction;

		
		_Player.SendMessage("GoToFelesh",Info);
		GetComponent<Collider>().enabled=false;
		OtherFlesh.GetComponent<Collider>().enabled=true;
		if (Collid)
		{
			Collid.GetComponent<Collider>().enabled=false;
		}
		yield return new WaitForSeconds (1);
		var turnedY = transform.eulerAngles.y+180;
		Vector3 newAngles;
		var currentAngles = transform.eulerAngles;
		newAngles = currentAngles;
		newAngles.y =(float)turnedY;
		var resultAngles = newAngles;
		transform.eulerAngles=resultAngles;
		var otherTurnedY = OtherFlesh.transform.eulerAngles.y+180;
		Vector3 otherNewAngles = new Vector3();
		var otherCurrentAngles = OtherFlesh.transform.eulerAngles;
		otherNewAngles = otherCurrentAngles;
		otherNewAngles.y =(float)otherTurnedY;
		var otherResultAngles = otherNewAngles;
		OtherFlesh.transform.eulerAngles=otherResultAngles;
		if (Collid)
		{
			Collid.GetComponent<Collider>().enabled=true;
		}
	}
}
