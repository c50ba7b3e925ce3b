/*
 * Drifts the object downward at Speed units per second and destroys it after wait seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CoinFelesh : MonoBehaviour
{
	public float wait = 6.0f;
	public float Speed = 1.5f;
	
	public IEnumerator Start()
	{
		yield return new WaitForSeconds(wait);
		Destroy(gameObject);
	}
	

		

	public void Update () {
		transform.Translate (-Vector3.up * Time.deltaTime * Speed);
	}
}
