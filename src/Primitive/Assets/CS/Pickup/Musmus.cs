/*
 * Runs a sprite's animations as a state machine over the static string State; each play method
 * returns early when its state is already set, so repeated calls don't restart a clip. Transition
 * coroutines play a one-shot clip, poll each frame until it stops, then enter a looping state.
 * Update mirrors the sprite to Player.Direction; Die halts it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Musmus : MonoBehaviour
{
		public tk2dAnimatedSprite animSprite;
		private bool _Die = false;

		public AudioClip Jet_Audio;
		private float StepTime;
		
		private GUILayer Gui;
		private Vector3 MyScale;
	
		[System.NonSerialized]
		public static string State = "null";
	
			public void  Start ()
		{
				State = "null";		Gui = Camera.main.GetComponent<GUILayer>();
				MyScale = transform.localScale;
				Idle();
		}
	
		public void Update ()
		{
				if (_Die == true) return;
				if (Player.Direction == 1)
						transform.eulerAngles = new Vector3(transform.eulerAngles.x, 0, transform.eulerAngles.z);
				else
						transform.eulerAngles = new Vector3(transform.eulerAngles.x, 180, transform.eulerAngles.z);
				// HitTest returns the GUI element under the cursor; with one there and the clip
				// finished, the sprite returns to idle.
				if (Gui.HitTest(Input.mousePosition) != null && !animSprite.isPlaying())
						Idle();
		}
	
		public void Die ()
		{
				animSprite.Play("M_Die");
				// _Die makes Update return early and stops SetScale from restoring the scale.
				_Die = true;
				transform.localScale = (transform.localScale + new Vector3(0.6f, 0.6f, 0));
		}
	
		public IEnumerator RunToIdle ()
		{
				if (State == "RonToIdle") yield break;
				if (State == "idle") yield break;
				State = "RonToIdle";
				animSprite.Play("M_RunToIdle");
				while(animSprite.isPlaying())
				yield return null;
				Idle();
		}
	
		public IEnumerator IdleToRun ()
		{
				if (State == "IdleToRun") yield break;
				if (State == "run") yield break;
				State = "IdleToRun";
				animSprite.Play("M_IdleToRun");
				while(animSprite.isPlaying())
				yield return null;
				Run();
		}
	
		public void Idle ()
		{
				if (State == "idle") return;
				State = "idle";
				animSprite.Play("M_Idle");
		}
	
		public void Run ()
		{
				if (State == "run") return;
				State = "run";
				animSprite.Play("M_Run");
		}
	
		public IEnumerator IdleToFoot ()
		{
				if (State == "IdleToFoot") yield break;
				if (State == "foot") yield break;
				State = "IdleToFoot";
				animSprite.Play("M_IdleToRun");
				while(animSprite.isPlaying())
				yield return null;
				Foot();
		}
	
		public void Foot ()
		{
				if (State == "foot") return;
				State = "foot";
				animSprite.Play("M_Foot");
		}
	
		public void Jump (int T)
		{
				if (State == "jump") return;
				State = "jump";
				GetComponent<AudioSource>().PlayOneShot(Jet_Audio);
				animSprite.Play("M_Jump");
		}
	
		public IEnumerator Turbo ()
		{
				string OldState = State;
				
				if (State == "turbo") yield break;
				State = "turbo";
				animSprite.Play("M_Turbo");
				while(animSprite.isPlaying())
				yield return null;
				
				// Saved so the sprite can return to idle, run or foot after the clip; any other
				// state, e.g. jump, falls back to idle.
				if (OldState == "idle") Idle(); else if (OldState == "run") Run(); else if (OldState == "foot") Foot(); else Idle();
		}
	
		public IEnumerator Damage ()
		{
				string OldState = State;
				
				if (State == "Damage") yield break;
				State = "Damage";
				transform.localScale = (transform.localScale + new Vector3(0.6f, 0.6f, 0));
				// SetScale restores MyScale after 0.35 s unless dead, so the enlarged look is
				// brief even if the clip runs longer.
				StartCoroutine(SetScale());
				animSprite.Play("M_Damage");
				while(animSprite.isPlaying())
				yield return null;
				transform.localScale = MyScale;
				
				if (OldState == "idle") Idle(); else if (OldState == "run") Run(); else if (OldState == "foot") Foot(); else Idle();
		}
	
		public IEnumerator SetScale ()
		{
				yield return new WaitForSeconds(0.35f);
				if (_Die == false)
						transform.localScale = MyScale;
		}

		public void Awake ()
		{
				animSprite = GetComponent<tk2dAnimatedSprite>();
		}
}
