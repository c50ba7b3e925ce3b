/*
 * Hides Fingers, shows it after FirstWait seconds, then destroys both Fingers and this helper
 * after Wait more seconds.
 */
using UnityEngine;
using System.Collections;
	


[System.Serializable]
public class HelpFinger : MonoBehaviour 
{
	public float FirstWait=2;
	public float Wait=2;
	public GameObject Fingers;

	public virtual IEnumerator Start()
	{
		Fingers.SetActive(false);
		yield return new WaitForSeconds (FirstWait);	
		Fingers.SetActive(true);
		yield return new WaitForSeconds (Wait);	
		Destroy(Fingers);
		Destroy(gameObject);

	}

}
