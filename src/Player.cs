/*
 * Moves a side-view character with a CharacterController and resets its z to the starting depth
 * every frame. Update turns a touch (Android) or a held Fire1 button into movement toward the
 * pressed half of the screen, fires shots on a timer and sends animation messages to MUSMUS.
 * JumpUp and GoToFelesh are coroutines that hold InJumpUp, and Update returns early until a
 * landing check clears it. Hazard triggers raise the shared GameControler.Health hit count, and
 * Dead runs once it exceeds 2. The public static flags are reset in Start.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Player : MonoBehaviour
{
	
	public bool CanJump = true;
	
	/// <summary>
	/// Base horizontal speed; ExtraSpeed is added to it and the sum is scaled by Time.deltaTime * 3
	/// when moving.
	/// </summary>
	public float Speed = 3.0f;
	
	public Transform MUSMUS;
	
	public GameObject TornadoTir;
	
	public GameObject Tir;
	
	public GameObject ShootFx;
	
	public Collider ShootTrigger;
	
	public Transform TirPoint;
	
	/// <summary>
	/// Minimum seconds between two shots; TirTime holds the earliest Time.time the next shot may
	/// fire.
	/// </summary>
	public float TirTimeRate = 0.2f;
	
	public AudioClip Die_Audio;
	
	public AudioClip Foot_Audio;
	
	private CharacterController controller;
	
	private bool Signal = false;
	
	private bool Die = false;
	
	/// <summary>
	/// Downward part of most Move calls; scaled by Time.deltaTime * 3 it gives 9 units per second.
	/// </summary>
	private float PlayerGravity = -3.0f;
	
	private int Cunter = 0;
	
	private bool Jump = false;
	
	private float JumpPos;
	
	private int SuperPuff = 0;
	
	private GUILayer Gui;
	
	private GameObject Game_Controler;
	
	private bool InJumpUp = false;
	
	/// <summary>
	/// Starting depth, written back each Update so controller moves never drift the player in z.
	/// </summary>
	private float First_Z_Pos;
	
	private float yVelocity = 0.0f;
	
	private float TirTime;
	
	/// <summary>
	/// Signed bonus speed that ramps by 0.1 per frame of held input and is zeroed when the held
	/// direction flips.
	/// </summary>
	private float ExtraSpeed = 0;
	
	private GameObject Sound_Player;
	
	private AudioSource _audio;
	
	private Animation CameraAnim;
	
	/// <summary>
	/// Swipe and touch state, read by isASwipe and isContinouslyStationary.
	/// </summary>
	private bool couldBeSwipe;

	private Vector2 startPos;

	private float swipeStartTime;

	private float maxSwipeTime= 2.0f;

	private float minSwipeDist= 50.0f;

	private int stationaryForFrames = 0;

	private TouchPhase lastPhase;

	private bool InDamage = false;

	/// <summary>
	/// Last seen GameControler.Health; Update compares against it to notice a health change from
	/// any source.
	/// </summary>
	private int OldHealth = 0;
	
	[System.NonSerialized]
	public static float GhaltakForce;
	
	[System.NonSerialized]
	public static int Direction;
	
	[System.NonSerialized]
	public static bool PlayerJumpUp;
	
	[System.NonSerialized]
	public static bool PlayerDisable;
	
	[System.NonSerialized]
	public static bool Foot;
	
	[System.NonSerialized]
	public static bool Tornado;
	
	public virtual IEnumerator  Start()
	{
		PlayerJumpUp = false;
		Foot = false;
		Tornado = false;
		PlayerDisable = false;
		GhaltakForce = 0;
		// The first shot cannot fire until TirTimeRate seconds after start.
		TirTime = Time.time + TirTimeRate;
		controller = GetComponent<CharacterController>();
		_audio = GetComponent<AudioSource>();
		CameraAnim = Camera.main.GetComponent<Animation>();
		Game_Controler = GameObject.Find("GameControler");
		Sound_Player = GameObject.Find("SoundPlayer");
		Gui = Camera.main.GetComponent<GUILayer>();
		First_Z_Pos = transform.position.z;
		// Health is read one frame after the other setup, not in the first frame.
		yield return null;
		OldHealth = GameControler.Health;
	}
	
	public virtual void  CallJump()
	{
		if (!InJumpUp)
		{
			// Packs the jump as (target height, target x, 0): at (2, 1) facing right this gives
			// (10, 6, 0). Nothing happens while a jump is already running.
			if(Direction == 1)
				StartCoroutine_Auto(JumpUp(new Vector3(transform.position.y + 9f, transform.position.x + 4f, 0 )));
			else
				StartCoroutine_Auto(JumpUp(new Vector3(transform.position.y + 9f, transform.position.x - 4f, 0 )));
			Musmus.State = "idle";
		}
	}
	
	/// <summary>
	/// Option.x is a moving target height that the player eases toward, Option.y is the target x
	/// and Option.z is how far FirstHight must grow before sideways drift starts.
	/// </summary>
	public virtual IEnumerator  JumpUp( Vector3 Option  )
	{
		if (PlayerDisable)
		{
			yield break;
		}
		if (Die)
		{
			yield break;
		}
		PlayerJumpUp = true;
		InJumpUp = true;
		float JumpSpeed = Option.x;
		float XPos = Option.y;
		// Pushes the target 0.6 further in the direction of travel: from x 2 toward 6 it becomes
		// 6.6.
		if (!(transform.position.x >= XPos))
		{
			XPos += 0.6f;
		}
		else
		{
			XPos -= 0.6f;
		}
		float Upwait = 0;
		float FirstHight = 0;
		bool JumpAnim = false;
		// Layers 13 and 19 stop colliding while rising; the setting is restored on the way down
		// and again when the loop exits.
		Physics.IgnoreLayerCollision(13, 19, true);
		while ( InJumpUp  )
		{
			if (Die)
			{
				break;
			}
			if (Application.platform != RuntimePlatform.Android)
				controller.Move(new Vector3(0, JumpSpeed - transform.position.y, 0) * Time.deltaTime * 4.5f);
			else
				controller.Move(new Vector3(0, JumpSpeed - transform.position.y, 0) * Time.deltaTime * 6);
			if (!JumpAnim)
			{
				if(!InDamage)
				{
					JumpAnim = true;
					MUSMUS.SendMessage("Jump" , 0);
				}
			}
			else
			{
				if(!InDamage)
					MUSMUS.SendMessage("Jump" , 1);
			}
			// With Option.z of 0 the first frame only raises FirstHight, so sideways drift begins
			// on the second frame.
			if (!(FirstHight <= Option.z))
			{
				if (Application.platform != RuntimePlatform.Android)
					controller.Move(new Vector3(XPos - transform.position.x, 0, 0) * Time.deltaTime * 3.5f);
				else
					controller.Move(new Vector3(XPos - transform.position.x, 0, 0) * Time.deltaTime * 3.5f);
			}
			else
			{
				FirstHight += (15 * Time.deltaTime);
			}
			RaycastHit hitDown = new RaycastHit();
			// Probes straight down from 0.4 below the player; a hit closer than 0.8 counts as
			// ground.
			if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y - 0.4f, transform.position.z) , - Vector3.up , out hitDown ))
			{
				if (hitDown.distance < 0.8f  )
				{
					// Landing counts only after the target height has turned negative, so the
					// ground left behind at take-off cannot end the jump.
					if (JumpSpeed < 0  )
					{
						Physics.IgnoreLayerCollision(13, 19, false);
						if (!Physics.GetIgnoreLayerCollision(gameObject.layer, hitDown.collider.gameObject.layer) && hitDown.collider.gameObject.layer != 20 && hitDown.collider.gameObject.layer != 10)
						{
							InJumpUp = false;
						}
					}
				}
			}
			// The target falls by 25 per second while non-negative, then by Upwait, which grows by
			// 8 per frame to a cap of 64, and it stops at -12. From a target of 10 at 60 fps it
			// reaches 0 after about 0.4 s.
			if (!(JumpSpeed <= -12))
			{
				if (!(JumpSpeed >= 0))
				{
					if (!(Upwait >= 60f))
					{
						Upwait += 8f;
					}
					JumpSpeed -= (Upwait * Time.deltaTime);
				}
				else
				{
					JumpSpeed -= (25 * Time.deltaTime);
				}
			}
			yield return null;
		}
		// Both flags and the layer rule are reset on every exit, including the break on death.
		PlayerJumpUp = false;
		InJumpUp = false;
		Physics.IgnoreLayerCollision(13, 19, false);
	}
	
	public virtual void  OnTriggerStay( Collider other  )
	{
		if (PlayerDisable)
		{
			return;
		}
		// Each physics step inside the trigger pushes by GhaltakForce and pulls down, both scaled
		// by Time.deltaTime * 3.
		if (other.gameObject.tag == "Ghaltak")
		{
			controller.Move(new Vector3(GhaltakForce, PlayerGravity, 0) * Time.deltaTime * 3f);
		}
	}
	
	public virtual void  OnControllerColliderHit( ControllerColliderHit hit  )
	{
		// Touching ground below ends a jump. Layers 20 and 10 do not count, the same exclusion the
		// JumpUp raycast uses.
		if ((controller.collisionFlags & CollisionFlags.Below) != 0 && hit.collider.gameObject.layer != 20 && hit.collider.gameObject.layer != 10)
		{
			InJumpUp = false;
		}
	}
	
	public virtual void  SetSuperPuffShop()
	{
		SuperPuff = 1000;
		SetSuperPuff();
	}
	
	/// <summary>
	/// Multiplies the trigger's local x and y scale by 1.5 on each call, so two calls give 2.25
	/// times the size.
	/// </summary>
	public virtual void  SetSuperPuff()
	{
		Vector3 hsw = ShootTrigger.transform.localScale;
		hsw.x = ShootTrigger.transform.localScale.x * 1.5f;
		ShootTrigger.transform.localScale = hsw;
		Vector3 usw = ShootTrigger.transform.localScale;
		usw.y = ShootTrigger.transform.localScale.y * 1.5f;
		ShootTrigger.transform.localScale = usw;
	}
	
	public virtual void  Update()
	{
		if (Die)
		{
			return;
		}
		// When paused, nothing runs, not even the z reset.
		if (Time.timeScale == 0)
			return;
		Vector3 zpos = transform.position;
		zpos.z = First_Z_Pos;
		transform.position = zpos;
		if (PlayerDisable)
		{
			controller.Move(new Vector3(0, PlayerGravity, 0) * Time.deltaTime * 3f);
			MUSMUS.SendMessage("Idle");
		}
		else
		{
			controller.Move(new Vector3(0.0001f, 0, 0) * Time.deltaTime);
			if (Tornado)
			{
				CameraAnim.Play("CameraTurboAnim", PlayMode.StopAll);
				Jump = false;
				Tornado = false;
				Instantiate(TornadoTir, TirPoint.position, Quaternion.identity);
				MUSMUS.SendMessage("Turbo");
			}
			// While Musmus.State is "turbo", no input or movement runs.
			if (Musmus.State != "turbo")
			{
				if (GameControler.InMenu)
				{
					MUSMUS.SendMessage("Idle");
					controller.Move(new Vector3(0, -0.1f, 0));
					Jump = false;
				}
				else
				{
					// GUILayer.HitTest returns the GUI element under the pointer. Any element
					// other than the listed HUD names counts as a button press, so movement and
					// shooting stop for that frame.
					string HipTestName = string.Empty;
					if (Gui.HitTest(Input.mousePosition) != null)
						HipTestName = Gui.HitTest(Input.mousePosition).name;
					if (Gui.HitTest(Input.mousePosition) != null && HipTestName != "Heart1" && HipTestName != "Heart2" && HipTestName != "Heart3" && HipTestName != "Heart0" && HipTestName != "NextLevel" && HipTestName != "SilverMedal" && HipTestName != "GoldMedal" && HipTestName != "BestScore" && HipTestName != "BestScoreText" && HipTestName != "Score" && HipTestName != "ScoreText" && HipTestName != "Time" && HipTestName != "TimeText" && HipTestName != "BronzeMedal" && HipTestName != "2GoldMedal" && HipTestName != "3GoldMedal" && HipTestName != "PlatinMedal" && HipTestName != "UnderHeart" && HipTestName != "UnderScore1" && HipTestName != "UnderScore2" && HipTestName != "UnderScore3")
					{
						if (!InJumpUp && !InDamage)
						{
							MUSMUS.SendMessage("Idle");
							controller.Move(new Vector3(0, -0.1f, 0));
						}
						Jump = false;
					}
					else
					{
						// During a jump the coroutine alone moves the player, so input handling is
						// skipped.
						if (InJumpUp)
						{
							return;
						}
						// Any change in Health since the last check starts the damage animation
						// once and records the new value.
						if (OldHealth != GameControler.Health && !Die)
						{
							OldHealth = GameControler.Health;
							StartCoroutine_Auto(GetDamage());
						}
						if (Application.platform == RuntimePlatform.Android)
						{
							if (Input.touchCount > 0)
							{
								Signal = true;
								Foot = true;
								if (!Jump)
								{
									Touch t = Input.GetTouch(0);
									// Integer half of the screen width: a press to the right moves
									// right, to the left moves left, and one exactly on the middle
									// column only shoots.
									if (t.position.x > (Screen.width / 2))
									{
										// Flipping direction zeroes the bonus. It then gains 0.1
										// per frame up to about 2.5, so with Speed 3 the top speed
										// is about (3 + 2.5) * 3 = 16.5 units per second.
										if (ExtraSpeed < 0)
										{
											ExtraSpeed = 0;
										}
										if (ExtraSpeed < 2.5)
										{
											ExtraSpeed += 0.1f;
										}

										controller.Move(new Vector3(Speed + ExtraSpeed, PlayerGravity, 0) * Time.deltaTime * 3f);
										Direction = 1;
										if (!InDamage)
											MUSMUS.SendMessage("Run");
									}
									else
									{
										if (t.position.x < (Screen.width / 2))
										{
											if (ExtraSpeed > 0)
											{
												ExtraSpeed = 0;
											}
											if (ExtraSpeed > -2.5)
											{
												ExtraSpeed -= 0.1f;
											}
											controller.Move(new Vector3(-Speed + ExtraSpeed, PlayerGravity, 0) * Time.deltaTime * 3f);
											Direction = -1;
											if (!InDamage)
												MUSMUS.SendMessage("Run");
										}
									}
								}
								// Fires at most once per TirTimeRate. The effect is parented to
								// TirPoint and lifted 1 unit.
								if (Time.time > TirTime && !Jump)
								{
									TirTime = Time.time + TirTimeRate;
									Instantiate(this.Tir, TirPoint.position, Quaternion.identity);
									GameObject ShootObject = (GameObject)Instantiate(ShootFx, TirPoint.position, Quaternion.identity);
									ShootObject.transform.parent = TirPoint.transform;
									Vector3 shootObjectPosition = ShootObject.transform.position;
									shootObjectPosition.y += 1;
									ShootObject.transform.position = shootObjectPosition;
									_audio.PlayOneShot(Foot_Audio);
								}
								// The shoot trigger is enabled only while input is held.
								ShootTrigger.enabled = true;
							}
							else
							{
								// Releasing the touch resets ExtraSpeed. The mouse branch below
								// keeps it, so a new press in the same direction resumes the ramp.
								ExtraSpeed = 0;
								Signal = false;
								Foot = false;
								if (!InDamage)
									MUSMUS.SendMessage("RunToIdle");
								controller.Move(new Vector3(0, PlayerGravity, 0) * Time.deltaTime * 3f);
								ShootTrigger.enabled = false;
							}
						}
						else
						{
							// Same logic as the touch branch, using Fire1 and the mouse position.
							if (Input.GetButton("Fire1"))
							{
								Signal = true;
								Foot = true;
								if (!Jump)
								{
									if (Input.mousePosition.x > (Screen.width / 2))
									{
										if (!(ExtraSpeed >= 0))
										{
											ExtraSpeed = 0;
										}
										if (!(ExtraSpeed >= 2.5))
										{
											ExtraSpeed += 0.1f;
										}
										controller.Move(new Vector3(Speed + ExtraSpeed, PlayerGravity, 0) * Time.deltaTime * 3f);
										Direction = 1;
										if (!InDamage)
											MUSMUS.SendMessage("Run");
									}
									else
									{
										if (Input.mousePosition.x < (Screen.width / 2))
										{
											if (!(ExtraSpeed <= 0))
											{
												ExtraSpeed = 0;
											}
											if (!(ExtraSpeed <= -2.5))
											{
												ExtraSpeed -= 0.1f;
											}
											controller.Move(new Vector3(-Speed + ExtraSpeed, PlayerGravity, 0) * Time.deltaTime * 3f);
											Direction = -1;
											if (!InDamage)
												MUSMUS.SendMessage("Run");
										}
									}
								}
								if (Time.time > TirTime && !Jump)
								{
									TirTime = Time.time + TirTimeRate;
									Instantiate(this.Tir, TirPoint.position, Quaternion.identity);
									GameObject ShootObject = (GameObject)Instantiate(ShootFx, TirPoint.position, Quaternion.identity);
									ShootObject.transform.parent = TirPoint.transform;
									Vector3 shootObjectPosition = ShootObject.transform.position;
									shootObjectPosition.y += 1;
									ShootObject.transform.position = shootObjectPosition;
									_audio.PlayOneShot(Foot_Audio);
								}
								ShootTrigger.enabled = true;
							}
							else
							{
								if (!Jump)
								{
									Signal = false;
									Foot = false;
									if (!InDamage)
										MUSMUS.SendMessage("RunToIdle");
								}
								controller.Move(new Vector3(0, PlayerGravity, 0) * Time.deltaTime * 3f);
								ShootTrigger.enabled = false;
							}
						}
						// Moves toward JumpPos, with a larger factor on Android (7.5 against 5.5).
						// Hitting something above or at the side cancels the move.
						if (Jump)
						{
							if (Application.platform == RuntimePlatform.Android)
								controller.Move(new Vector3(JumpPos - transform.position.x, PlayerGravity, 0) * Time.deltaTime * 7.5f);
							else
								controller.Move(new Vector3(JumpPos - transform.position.x, PlayerGravity, 0) * Time.deltaTime * 5.5f);
							MUSMUS.SendMessage("Jump" , 0);
							if((controller.collisionFlags & CollisionFlags.Above) != 0 || (controller.collisionFlags & CollisionFlags.CollidedSides) != 0)
								if (Jump)
									Jump = false;
						}
						// The move also ends once within 1 unit of JumpPos.
						if (Mathf.Abs(transform.position.x - JumpPos) < 1 )
						{
							Jump = false;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Counts consecutive calls while lastPhase is Stationary and restarts at 1 on any other phase.
	/// With frames = 3 it returns true on the fourth consecutive stationary call.
	/// </summary>
	public virtual bool  isContinouslyStationary( int frames )
	{
		if (lastPhase == TouchPhase.Stationary)
		{
			stationaryForFrames++;
		}
		else
		{
			stationaryForFrames = 1;
		}
		return stationaryForFrames > frames;
	}
	
	/// <summary>
	/// True when a swipe could have started, under 2 seconds have passed since swipeStartTime, and
	/// vertical travel from startPos exceeds 50 pixels.
	/// </summary>
	public virtual  bool  isASwipe( Touch touch )
	{
		float dtTime = Time.time - swipeStartTime;
		float dtY = Mathf.Abs(touch.position.y - startPos.y);
		return couldBeSwipe && dtTime < maxSwipeTime && dtY > minSwipeDist;
	}
	
	/// <summary>
	/// Setting Die first stops Update, JumpUp and trigger handling. Adding 3 puts Health over the
	/// death threshold of 2.
	/// </summary>
	public virtual IEnumerator  Dead()
	{
		Die = true;
		GetComponent<Collider>().enabled = false;
		MUSMUS.SendMessage("Die" );
		GameControler.Health += 3;
		_audio.volume = 0;
		CameraAnim.Play("CameraDeathAnim", PlayMode.StopAll);
		Game_Controler.SendMessage("Lose");
		// The clip plays at the world origin because the player's own AudioSource was just muted.
		AudioSource.PlayClipAtPoint(Die_Audio, new Vector3(0, 0, 0) );
		// SmoothDamp only approaches its target, so aiming at 3.7 while stopping at 3.8 lets the
		// zoom loop end.
		while ( Camera.main.orthographicSize > 3.8f  )
		{
			Camera.main.orthographicSize = Mathf.SmoothDamp(Camera.main.orthographicSize, 3.7f, ref yVelocity, 0.07f);
			yield return null;
		}
	}
	
	/// <summary>
	/// A coroutine so the shielded Piston case can wait 0.1 s. DamArea kills at once. Damager,
	/// Hendone and Pig each count one hit, so from Health 0 the third hit (Health 3) calls Dead. A
	/// shield absorbs a hit instead.
	/// </summary>
	public virtual IEnumerator  OnTriggerEnter( Collider other  )
	{
		if (GameControler.GameLose)
		{
			yield break;
		}
		if (PlayerDisable)
		{
			yield break;
		}
		if (Die)
		{
			yield break;
		}
		if (other.gameObject.tag == "DamArea")
		{
			StartCoroutine_Auto(Dead());
		}
		if (other.gameObject.tag == "Piston")
		{
			if (GameControler.BonusShield <= 0)
			{
				StartCoroutine_Auto(Dead());
			}
			else
			{
				other.gameObject.transform.root.SendMessage("TriggerOff" );
				yield return new WaitForSeconds(0.1f);
				Game_Controler.SendMessage("BonusShieldOff" );
				CameraAnim.Play("CameraDeathAnim", PlayMode.StopAll);
			}
		}
		if (other.gameObject.tag == "Damager")
		{
			if (GameControler.BonusShield <= 0)
			{
				if (!GameControler.Survival)
				{
					Game_Controler.SendMessage("Show_Score_Negativ1000" , transform.position);
				}
				else
				{
					Game_Controler.SendMessage("SurvivalScoreNegativ" , transform.position);
				}
				StartCoroutine_Auto(GetDamage());
				GameControler.Health += 1;
				CameraAnim.Play("CameraDeathAnim", PlayMode.StopAll);
				if (GameControler.Health > 2  )
				{
					StartCoroutine_Auto(Dead());
				}
			}
			else
			{
				Game_Controler.SendMessage("BonusShieldOff" );
				CameraAnim.Play("CameraDeathAnim", PlayMode.StopAll);
			}
		}
		if (other.gameObject.tag == "Hendone")
		{
			if (GameControler.BonusShield <= 0)
			{
				if (!GameControler.Survival)
				{
					Game_Controler.SendMessage("Show_Score_Negativ1000" , transform.position);
				}
				else
				{
					Game_Controler.SendMessage("SurvivalScoreNegativ" , transform.position);
				}
				StartCoroutine_Auto(GetDamage());
				GameControler.Health += 1;
				CameraAnim.Play("CameraDeathAnim", PlayMode.StopAll);
				if (GameControler.Health > 2  )
				{
					StartCoroutine_Auto(Dead());
				}
			}
			else
			{
				Game_Controler.SendMessage("BonusShieldOff" );
				CameraAnim.Play("CameraDeathAnim", PlayMode.StopAll);
			}
		}
		if (other.gameObject.tag == "Pig")
		{
			// The Pig is moved to layer 25 whether or not the shield absorbs the hit.
			other.gameObject.layer = 25;
			if (GameControler.BonusShield <= 0)
			{
				if (!GameControler.Survival)
				{
					Game_Controler.SendMessage("Show_Score_Negativ1000" , transform.position);
				}
				else
				{
					Game_Controler.SendMessage("SurvivalScoreNegativ" , transform.position);
				}
				StartCoroutine_Auto(GetDamage());
				GameControler.Health += 1;
				CameraAnim.Play("CameraDeathAnim", PlayMode.StopAll);
				if (GameControler.Health > 2  )
				{
					StartCoroutine_Auto(Dead());
				}
			}
			else
			{
				Game_Controler.SendMessage("BonusShieldOff" );
				CameraAnim.Play("CameraDeathAnim", PlayMode.StopAll);
			}
		}
	}
	
	public virtual IEnumerator  GoToFelesh( float[] Info )
	{
		// Info needs at least 7 entries. If Info[6] is 1, the player starts at x Info[0] and heads
		// for x Info[2]; otherwise it starts at Info[4] and heads for Info[5]. The start y is
		// Info[1] and the target y is Info[3].
		float XPos = Info[6] == 1 ? Info[2] : Info[5];
		transform.position = new Vector3(Info[6] == 1 ? Info[0] : Info[4], Info[1], transform.position.z);
		Direction = (int)Info[6];
		InJumpUp = true;
		// Eases toward the target until within 0.1 on both axes, on death, or when InJumpUp is
		// cleared, for example by OnControllerColliderHit.
		while (InJumpUp && !Die && (Mathf.Abs(XPos - transform.position.x) > 0.1f || Mathf.Abs(Info[3] - transform.position.y) > 0.1f))
		{
			controller.Move(new Vector3(XPos - transform.position.x, Info[3] - transform.position.y, 0) * Time.deltaTime * 4.5f);
			yield return null;
		}
		InJumpUp = false;
	}
	
	/// <summary>
	/// For 0.6 s InDamage blocks the Run, Jump and Idle messages so the damage animation is not
	/// overridden. With overlapping calls, the first to finish clears the flag.
	/// </summary>
	public virtual IEnumerator  GetDamage()
	{
		InDamage = true;
		MUSMUS.SendMessage("Damage");
		yield return new WaitForSeconds(0.6f);
		InDamage = false;
	}
}
