/*
 * Destroys any Tir-tagged object that enters this trigger and asks SoundPlayer, found by name at
 * start, to play Jaraghe 0.9 units above it.
 */
using UnityEngine;

[System.Serializable]
public class TirScape : MonoBehaviour
{
	
	private GameObject Sound_Player;
	
	public virtual void  Start()
	{
		Sound_Player = GameObject.Find("SoundPlayer");
	}
	
	public virtual void  OnTriggerEnter( Collider other  )
	{
		if (other.gameObject.tag  ==  "Tir" )
		{
			Vector3 f = other.transform.position;
			f.y = f.y + 0.9f;
			Sound_Player.SendMessage("Jaraghe", f);
			Destroy(other.gameObject);
		}
	}
}
