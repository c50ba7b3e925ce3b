/*
 * Start plays Idle, waits one second, then picks a random clip via SetAnim every Wait seconds,
 * forever.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Cow : MonoBehaviour
{
		public float Wait = 3;
		public GameObject Alarm;
		private Animator animator;

		public IEnumerator Start ()
		{
				animator = GetComponent<Animator>();
				animator.Play("Idle", - 1, 0);
				yield return new WaitForSeconds(1);
				while (true) {
						SetAnim();
						yield return new WaitForSeconds(Wait);
				}
		}
	
		public void SetAnim ()
		{
				// Odds: Turn 1 in 4, Idle and Javidan 3 in 8 each.
				if (Random.Range(0, 4) == 0)
						animator.Play("Turn", - 1, 0);
				else if (Random.Range(0, 2) == 0)
						animator.Play("Idle", - 1, 0);
				else
						animator.Play("Javidan", - 1, 0);
		}
}
