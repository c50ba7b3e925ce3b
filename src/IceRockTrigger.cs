/*
 * Tells IceRock through PlayerGranded whether a Player-tagged collider is inside this trigger. It
 * sets PlayerTuch true on enter and false on exit.
 */
using UnityEngine;

[System.Serializable]
public class IceRockTrigger : MonoBehaviour
{
	public GameObject IceRock ;
	public virtual void  OnTriggerEnter ( Collider other  ){
		if (other.gameObject.tag == "Player"  ) 
		{
			this.IceRock.SendMessage( "PlayerGranded", true );
		}
	}

	public virtual void  OnTriggerExit ( Collider other  ){
		if (other.gameObject.tag == "Player"  ) 
		{
			this.IceRock.SendMessage( "PlayerGranded", false );
		}
	}
}
