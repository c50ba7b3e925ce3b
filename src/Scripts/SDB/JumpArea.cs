/*
 * On a Fire1 press, casts a ray up to 100 units from the main camera. A JumpArea-tagged hit whose
 * name equals TouchCollider's name sends the Player "JumpUp".
 */
using UnityEngine;
	


[System.Serializable]
public class JumpArea : MonoBehaviour 
{
	public float Hight=5;
	public Collider TouchCollider;
	public float FirstHightForce=0.5f;
	private GameObject _Player;
	

	public virtual void Start()
	{
		_Player=GameObject.Find("Player");
	}

	public virtual void  Update ()
	{
		if (Input.GetButtonDown("Fire1"))
		{
			RaycastHit hit = default(RaycastHit);
			var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// The match is by name, so any JumpArea collider with the same name counts.
			if ((Physics.Raycast(ray,out hit,100f) && ((hit.collider.tag=="JumpArea") && hit.collider.name==TouchCollider.name)))
			{
				// The Vector3 carries (Hight, hit x, FirstHightForce) as three values, not a
				// position.
				_Player.SendMessage("JumpUp",new Vector3(Hight,hit.point.x,FirstHightForce));
			}
		}	
	}

	public virtual void  OnTriggerEnter (Collider other)
	{
		if ((other.gameObject.tag=="Player"))
		{
			// While the Player is inside, TouchCollider is off, so the ray cannot hit it.
			TouchCollider.enabled=false;
		}
	}

	public virtual void  OnTriggerExit (Collider other)
	{
		if ((other.gameObject.tag=="Player"))
		{
			TouchCollider.enabled=true;
		}
	}
}
