/*
 * A big coin worth 500 points: a player trigger plays an effect, adds 500 to GameControler.Score,
 * shows a popup and destroys it. Collisions destroy it only for the DamWall, Flower and Player
 * tags.
 */
using UnityEngine;

[System.Serializable]
public class CoinBig : MonoBehaviour
{
	private GameObject Game_Controler;
	private GameObject Sound_Player;

	public void Start()
	{
		Game_Controler = GameObject.Find ("GameControler");
		Sound_Player = GameObject.Find ("SoundPlayer");
	}

	public void OnCollisionEnter ( Collision collision  )
	{
		if(collision.gameObject.tag == "DamWall")
			Destroy(gameObject);

		if(collision.gameObject.tag == "Flower")
			Destroy(gameObject);


		if(collision.gameObject.tag=="Player")
		{
			// The popup is placed 5 units behind the coin on z, while the trigger path shows it at
			// the coin itself.
			Game_Controler.SendMessage("Show_Score", new Vector3(transform.position.x,transform.position.y,transform.position.z-5));
     		Destroy(gameObject);
		}

	}

	public void OnTriggerEnter ( Collider other  )
	{
		if(other.gameObject.tag=="Player")
		{
			Sound_Player.SendMessage("GetItemBFX",transform.position);
			// The score is changed directly here rather than through a message to the controller.
			GameControler.Score = GameControler.Score + 500;
			Game_Controler.SendMessage("Show_Score500", new Vector3(transform.position.x,transform.position.y,transform.position.z));
			Destroy(gameObject);
		}
	}
}
