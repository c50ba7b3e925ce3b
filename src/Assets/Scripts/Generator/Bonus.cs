using UnityEngine;

// The bonus pickups (the BonusHeart, BonusSucker, BonusShield and friend prefabs): each falls and goes as Almas does,
// and when the player catches it, it sends GameControler the message its prefab names, with no score of its own.
[System.Serializable]
public class Bonus : Almas {
	
	public string	Message;
	
	/// <summary>
	/// Looks up SoundPlayer and GameControler on each catch. Message must name a method
	/// GameControler handles.
	/// </summary>
	public new void OnTriggerEnter (Collider other) {
		
		if(other.gameObject.tag=="Player"){
			
			GameObject.Find("SoundPlayer").SendMessage("GetItemBFX",transform.position);
			GameObject.Find("SoundPlayer").SendMessage("BonusSnd");
			
			GameObject.Find("GameControler").SendMessage(Message);
			
			Destroy (gameObject);
		}
	}
}
