/*
 * A time-bonus button laid out on screen. Start scales its texture from a 1438x900 layout to the
 * current screen and caches its slot position, its height and the resting position of its counter
 * label. Each Update starts OnTouchUp for touches that begin on the button, and shows shop stock
 * plus GameControler.BonusTime on the label. It also fades the button once the in-game count is
 * zero, and stacks it below whichever of FanBTN and TornadoBTN are still visible. OnMouseUp and
 * OnTouchUp spend one use, play a sound, set GameControler.TimeBonusShow and shrink the button for
 * 0.2 s.
 */
using UnityEngine;

[System.Serializable]
public class BonusTimeBTN : MonoBehaviour
{
	private float button_scale_X;
	private float button_scale_Y;
	/// <summary>
	/// Vertical step of the counter label's transform for each slot the button moves down; it pairs
	/// with the 1.15-times-height step applied to the texture inset.
	/// </summary>
	private float NumberDist=0.145F;
	private float NumberPos;
	/// <summary>
	/// Reference layout size; the authored insets are multiplied by the screen size divided by
	/// these values.
	/// </summary>
	public float Screen_width=1438f;
	public float Screen_height=900f;
	private Vector2 resolution;
	private float x;
	private float y;
	private int YPos;
	private int MyHight;
	private GameObject Fan_BTN;
	private GameObject Tornado_BTN;
	private GameObject BonusNumber;
	private int BonusNumberShop;
	public GameDataManager GameDataManagerComponent;
	private GUITexture uiTexture;
	public virtual void  Start()
	{
		GameDataManagerComponent = GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager;
		button_scale_X = this.transform.localScale.x;
		button_scale_Y = this.transform.localScale.y;
		uiTexture = GetComponent<GUITexture>();      //Texture dieloecate of gameobject
		resolution = new Vector2(Screen.width, Screen.height);

		// Example: on a 719x450 screen x = y = 0.5, so an inset of 200x100 at (100,50) becomes
		// 100x50 at (50,25).
		x = Screen.width / Screen_width;
		y = Screen.height / Screen_height;
		Rect inset = uiTexture.pixelInset;
		inset.x *= x;
		inset.y *= y;
		inset.width *= x;
		inset.height *= y;
		uiTexture.pixelInset = inset;

		// Local copy of the shop stock for the label; the spend methods decrement it together with
		// TimeShop so the two stay equal.
		BonusNumberShop = GameDataManagerComponent.TimeShop;
		BonusNumber = GameObject.Find("TimeBTN_Num");
		NumberPos = BonusNumber.transform.position.y;
		// Read after scaling, so the slot offsets in Update are in screen pixels; the int casts
		// drop fractions.
		YPos =  (int) uiTexture.pixelInset.y;
		MyHight = (int) uiTexture.pixelInset.height;
		Fan_BTN = GameObject.Find("FanBTN");
		Tornado_BTN = GameObject.Find("TornadoBTN");

	}
	public virtual void  Update()
	{ Touch touch;
		if (Input.touchCount > 0)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
    			touch = Input.GetTouch(i);
    			// Only the Began phase counts, so a held finger spends one use rather than one per
    			// frame.
    			if (touch.phase == TouchPhase.Began && uiTexture.HitTest(touch.position))
				{
					StartCoroutine(OnTouchUp());
				}
			}
		}
			
		// The label shows the total left, for example shop 3 plus in-game 2 shows "5", and is
		// hidden at 0.
		if ((BonusNumberShop + GameControler.BonusTime) > 0)
		{
			if (BonusNumber.GetComponent<GUIText>().enabled == false)  BonusNumber.GetComponent<GUIText>().enabled = true; 
			BonusNumber.GetComponent<GUIText>().text = (BonusNumberShop + GameControler.BonusTime).ToString();
			
		}
		else if (BonusNumber.GetComponent<GUIText>().enabled ==  true)  BonusNumber.GetComponent<GUIText>().enabled = false; 
		Rect inset;
		Vector3 numberPosition;
		// The fade depends only on the in-game count: at 0.02 alpha per frame, a fully opaque
		// button takes 50 frames to vanish even while shop stock remains.
		if (GameControler.BonusTime <= 0)
		{
			if ((uiTexture.color.a > 0))
			{
				Color color = uiTexture.color;
				color.a -= 0.02f;
				uiTexture.color = color;
			}
		}
		// Once invisible, the button is moved to y = -2000 so it sits off screen and on-screen
		// touches cannot hit it.
		if ((uiTexture.color.a <= 0))
		{
			inset = uiTexture.pixelInset;
			inset.y = -2000;
			uiTexture.pixelInset = inset;
		}
		else if ((Tornado_BTN.GetComponent<GUITexture>().color.a <= 0))
		{
			if ((Fan_BTN.GetComponent<GUITexture>().color.a <= 0))
			{
				inset = uiTexture.pixelInset;
				inset.y = (float) YPos;
				uiTexture.pixelInset = inset;
				numberPosition = BonusNumber.transform.position;
				numberPosition.y = NumberPos;
				BonusNumber.transform.position = numberPosition;
			}
			else
			{
				inset = uiTexture.pixelInset;
				inset.y = YPos - MyHight*1.15f;
				uiTexture.pixelInset = inset;
				numberPosition = BonusNumber.transform.position;
				numberPosition.y = NumberPos - NumberDist;
				BonusNumber.transform.position = numberPosition;
			}
		}
		else if ((Fan_BTN.GetComponent<GUITexture>().color.a <= 0))
		{
			inset = uiTexture.pixelInset;
			inset.y = (YPos - MyHight*1.15f);
			uiTexture.pixelInset = inset;
			numberPosition = BonusNumber.transform.position;
			numberPosition.y = NumberPos - NumberDist;
			BonusNumber.transform.position = numberPosition;
		}
		else
		{
			inset = uiTexture.pixelInset;
			inset.y = YPos - MyHight*2*1.15f;
			uiTexture.pixelInset = inset;
			numberPosition = BonusNumber.transform.position;
			numberPosition.y = NumberPos - NumberDist*2;
			BonusNumber.transform.position = numberPosition;
		}
	}
	//Shrink when pressed
	public virtual System.Collections.IEnumerator OnMouseUp()
	{
	// On Android presses arrive through the touch loop in Update, so the mouse handler exits.
	if (Application.platform == RuntimePlatform.Android)
	{
		yield break;
	}

	// While GameControler.InMenu is set, presses change nothing.
	if (GameControler.InMenu)
	{
		yield break;
	}
		// In-game bonuses are spent first; shop stock is used only when the in-game count is 0.
		if ((GameControler.BonusTime > 0 || GameDataManagerComponent.TimeShop > 0))
		{	
		if (GameControler.BonusTime > 0)
		{
			GameControler.BonusTime -= 1;
		}
		else
		{
			// The three counters drop together so the stored stock, the label sum and
			// GameControler.BonusTimeShop stay in step.
			GameDataManagerComponent.TimeShop -= 1;
			BonusNumberShop -= 1;
			GameControler.BonusTimeShop -= 1;
		}
			GameObject.Find("SoundPlayer").gameObject.SendMessage("TimeSnd");
			// The button is shrunk for 0.2 s as press feedback, then restored to the scale cached
			// in Start.
			this.transform.localScale = new Vector3(0.02f, 0.04f, this.transform.localScale.z);
			GameControler.TimeBonusShow = true;
			yield return new WaitForSeconds(0.2f);
			this.transform.localScale = new Vector3(button_scale_X, button_scale_Y, this.transform.localScale.z);
		}
	}
	/// <summary>
	/// Started by Update when a touch begins on the button; same steps as OnMouseUp without the
	/// platform check.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTouchUp()
	{
		if (GameControler.InMenu)
		{
			yield break;
		}
		if ((GameControler.BonusTime > 0 || GameDataManagerComponent.TimeShop > 0))
		{	
		if (GameControler.BonusTime > 0)
		{
			GameControler.BonusTime -= 1;
		}
		else
		{
			GameDataManagerComponent.TimeShop -= 1;
			BonusNumberShop -= 1;
			GameControler.BonusTimeShop -= 1;
		}
			GameObject.Find("SoundPlayer").gameObject.SendMessage("TimeSnd");
			this.transform.localScale = new Vector3(0.02f, 0.04f, this.transform.localScale.z);
			GameControler.TimeBonusShow = true;
			yield return new WaitForSeconds(0.2f);
			this.transform.localScale = new Vector3(button_scale_X, button_scale_Y, this.transform.localScale.z);
		}
	}
}
