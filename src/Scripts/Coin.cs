/*
 * A coin pickup that a positive GameControler.BonusSucker pulls toward the player. While that
 * counter is positive, Update stops its physics motion and steers it each frame. When the counter
 * returns to zero, the Magnet flag makes one reset pass. Contact with the player, by trigger or
 * collision, sends messages to the objects found in Start and destroys the coin.
 */
using UnityEngine;

[System.Serializable]
public class Coin : MonoBehaviour
{
	private GameObject Game_Controler;
	private GameObject Sound_Player;
	private GameObject _Player;
	private Vector3 dir;
	private bool Magnet ;
	private Rigidbody Body;

	public void Start()
	{
		Body = GetComponent<Rigidbody>();
		Game_Controler = GameObject.Find ("GameControler");
		Sound_Player = GameObject.Find ("SoundPlayer");
		_Player = GameObject.Find("Player");

	}

	public void Update()
	{
		// Velocity is zeroed every frame so that physics does not fight the manual Translate
		// toward the player.
		if(GameControler.BonusSucker > 0){
			Magnet = true;
			Body.velocity = new Vector3(0,0,0);

			transform.Translate(Vector3.forward *8 *Time.deltaTime);

			// With player (2,0,10) and coin (0,0,4), x and y are zeroed to leave (0,0,6), so
			// LookAt targets (2,0,4): the coin turns within its own z plane toward the player.
			Vector3 tempVect = new Vector3(_Player.transform.position.x, _Player.transform.position.y + 1,_Player.transform.position.z) - transform.position;
			tempVect.x = 0;
			tempVect.y = 0;
			
			transform.LookAt(_Player.transform.position - tempVect);

		}else if (Magnet == true){
			Vector3 angles = transform.eulerAngles;
			angles.x = 0;
			angles.y = 0;
			angles.z = 0;
			transform.eulerAngles = angles;
			Body.AddForce(0, -120, 0);
			Magnet = false;
		}
	}

	public void OnCollisionEnter ( Collision collision  )
	{
		if(collision.gameObject.tag == "DamWall")
			Destroy(gameObject);

		if(collision.gameObject.tag == "Flower")
			Destroy(gameObject);


		if(collision.gameObject.tag=="Player")
		{
			Game_Controler.SendMessage("Show_Score", new Vector3(transform.position.x,transform.position.y,transform.position.z-5));
			Destroy(gameObject);
		}
		// Every collision destroys the coin; the tag checks above only decide whether a score
		// popup is sent first.
		Destroy(gameObject);
	}

	public void OnTriggerEnter ( Collider other  )
	{
		if(other.gameObject.tag=="Player")
		{
			Sound_Player.SendMessage("GetItemCFX",transform.position);
			Sound_Player.SendMessage("CoinSnd");
			Game_Controler.SendMessage("Show_Score", new Vector3(transform.position.x,transform.position.y,transform.position.z));
			// Only the trigger path counts the coin, with sound and effect messages sent before
			// it.
			GameControler.LevelCoin++;
			Destroy(gameObject);

		}
		
		if(other.gameObject.tag == "Flower")
			Destroy(gameObject);
	}
}
