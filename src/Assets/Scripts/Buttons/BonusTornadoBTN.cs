/*
 * A tornado-bonus button that follows the same pattern as the time button. Start scales the inset
 * from the 1438x900 layout and caches its Y and the label position. Update starts OnTouchUp on
 * touch, shows shop stock plus GameControler.BonusTornado, and fades the button once the in-game
 * count is zero. It then places the button at YPos while visible, or at y = -2000 once faded.
 * Spending is refused while Musmus.State is "turbo"; a spend plays TurboSnd, sets Player.Tornado
 * and shrinks the button briefly.
 */
using UnityEngine;

[System.Serializable]
public class BonusTornadoBTN : MonoBehaviour
{
	private float button_scale_X;
	private float button_scale_Y;
	/// <summary>
	/// Label step per slot, matching the time button's layout constant.
	/// </summary>
	private float NumberDist=0.145F;
	private float NumberPos;
	public float Screen_width=1438f;
	public float Screen_height=900f;
	private Vector2 resolution;
	private float x;
	private float y;
	private int YPos;
	private int MyHight;
	private GameObject Turbo_BTN;
	private GameObject Fire_BTN;
	private GameObject Time_BTN;
	private GameObject Fan_BTN;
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

		// Example: a 2876x1800 screen gives x = y = 2, doubling every inset edge and size.
		x = Screen.width / Screen_width;
		y = Screen.height / Screen_height;
		Rect inset = uiTexture.pixelInset;
		inset.x *= x;
		inset.y *= y;
		inset.width *= x;
	inset.height *= y;
	uiTexture.pixelInset = inset;

	// Local copy of TornadoShop for the label, decremented alongside it when shop stock is spent.
	BonusNumberShop = GameDataManagerComponent.TornadoShop;
	BonusNumber = GameObject.Find("TornadoBTN_Num");
	NumberPos = BonusNumber.transform.position.y;
	Turbo_BTN = GameObject.Find("TurboBTN");
	Fire_BTN = GameObject.Find("FireBTN");
	Time_BTN = GameObject.Find("TimeBTN");
	Fan_BTN = GameObject.Find("FanBTN");
	MyHight = (int) uiTexture.pixelInset.height;
	// Cached after scaling; Update restores the button to this Y whenever it is visible.
	YPos = (int) uiTexture.pixelInset.y;
	
}
public virtual void  Update()
{ Touch touch;
	if (Input.touchCount > 0)
	{
	for (int i = 0; i < Input.touchCount; i++)
	{
			touch = Input.GetTouch(i);
			// Each touch that begins on the button starts its own spend coroutine.
			if (touch.phase == TouchPhase.Began && uiTexture.HitTest(touch.position))
			{
				StartCoroutine(OnTouchUp());
			}
		}
	}
		
	// For example, shop 1 plus in-game 0 still shows "1"; the label hides only when the total is
	// 0.
	if ((BonusNumberShop + GameControler.BonusTornado) > 0)
	{
		if (BonusNumber.GetComponent<GUIText>().enabled == false)  BonusNumber.GetComponent<GUIText>().enabled = true; 
		BonusNumber.GetComponent<GUIText>().text = (BonusNumberShop + GameControler.BonusTornado).ToString();
		
	}
	else if (BonusNumber.GetComponent<GUIText>().enabled ==  true)  BonusNumber.GetComponent<GUIText>().enabled = false; 
Rect inset;
// At 0.02 alpha per frame the fade takes 50 frames from full opacity, and it ignores shop stock.
if (GameControler.BonusTornado <= 0)
{
	if ((uiTexture.color.a > 0))
	{
		Color color = uiTexture.color;
		color.a -= 0.02f;
		uiTexture.color = color;
	}
}
// A faded button goes far off screen so touches miss it.
if ((uiTexture.color.a <= 0))
{
	inset = uiTexture.pixelInset;
	inset.y = -2000;
	uiTexture.pixelInset = inset;
}
else
{
	// While visible, the button is pinned back to its cached slot every frame.
	inset = uiTexture.pixelInset;
	inset.y = (YPos);
	uiTexture.pixelInset = inset;
}
}
//Shrink when pressed
public virtual System.Collections.IEnumerator OnMouseUp()
{
// Android presses are handled by the touch loop in Update instead.
if (Application.platform == RuntimePlatform.Android)
{
	yield break;
}

if (GameControler.InMenu)
{
	yield break;
}
	// No tornado may be spent while Musmus.State is "turbo"; the press is ignored and no count
	// changes.
	if (Musmus.State == "turbo")
	{
		yield break;
	}
	// In-game count first, shop stock second; all three shop counters drop together.
	if ((GameControler.BonusTornado > 0 || GameDataManagerComponent.TornadoShop > 0))
	{	
	if (GameControler.BonusTornado > 0)
	{
		GameControler.BonusTornado -= 1;
	}
	else
	{
		GameDataManagerComponent.TornadoShop -= 1;
		BonusNumberShop -= 1;
		GameControler.BonusTornadoShop -= 1;
	}
	GameObject.Find("SoundPlayer").gameObject.SendMessage("TurboSnd");
	this.transform.localScale = new Vector3(0.02f, 0.04f, this.transform.localScale.z);
	// The flag is raised before the 0.2 s shrink finishes, so the effect starts on the press
	// itself.
	Player.Tornado = true;
	yield return new WaitForSeconds(0.2f);
	this.transform.localScale = new Vector3(button_scale_X, button_scale_Y, this.transform.localScale.z);
	}
}
/// <summary>
/// Run from Update on touch begin; mirrors OnMouseUp minus the platform check.
/// </summary>
public virtual System.Collections.IEnumerator OnTouchUp()
{
	if (GameControler.InMenu)
	{
		yield break;
	}
	if (Musmus.State == "turbo")
	{
		yield break;
	}
	if ((GameControler.BonusTornado > 0 || GameDataManagerComponent.TornadoShop > 0))
	{	
		if (GameControler.BonusTornado > 0)
		{
			GameControler.BonusTornado -= 1;
		}
		else
		{
			GameDataManagerComponent.TornadoShop -= 1;
			BonusNumberShop -= 1;
			GameControler.BonusTornadoShop -= 1;
		}
		GameObject.Find("SoundPlayer").gameObject.SendMessage("TurboSnd");
		this.transform.localScale = new Vector3(0.02f, 0.04f, this.transform.localScale.z);
		Player.Tornado = true;
		yield return new WaitForSeconds(0.2f);
		this.transform.localScale = new Vector3(button_scale_X, button_scale_Y, this.transform.localScale.z);
	}
}
}
