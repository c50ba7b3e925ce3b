using UnityEngine;

[System.Serializable]
public class BonusTornadoBTN : MonoBehaviour
{
	private float button_scale_X;
	private float button_scale_Y;
	private float NumberDist=0.145F;
	private float NumberPos;
	public float Screen_width=1438f;
	public float Screen_height=900f;
	private UnityEngine.Vector2 resolution;
	private float x;
	private float y;
	private int YPos;
	private int MyHight;
	private UnityEngine.GameObject Turbo_BTN;
	private UnityEngine.GameObject Fire_BTN;
	private UnityEngine.GameObject Time_BTN;
	private UnityEngine.GameObject Fan_BTN;
	private UnityEngine.GameObject BonusNumber;
	private int BonusNumberShop;
	public GameDataManager GameDataManagerComponent;
	private UnityEngine.GUITexture uiTexture;
	public virtual void  Start()
	{
		GameDataManagerComponent = UnityEngine.GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager;
		button_scale_X = this.transform.localScale.x;
		button_scale_Y = this.transform.localScale.y;
		uiTexture = (UnityEngine.GUITexture) GetComponent(typeof(UnityEngine.GUITexture));      //Texture dieloecate of gameobject
		resolution = new UnityEngine.Vector2(UnityEngine.Screen.width, UnityEngine.Screen.height);

		x = UnityEngine.Screen.width / Screen_width;
		y = UnityEngine.Screen.height / Screen_height;
		UnityEngine.Rect inset = uiTexture.pixelInset;
		inset.x *= x;
		inset.y *= y;
		inset.width *= x;
	inset.height *= y;
	uiTexture.pixelInset = inset;

	BonusNumberShop = GameDataManagerComponent.TornadoShop;
	BonusNumber = UnityEngine.GameObject.Find("TornadoBTN_Num");
	NumberPos = BonusNumber.transform.position.y;
	Turbo_BTN = UnityEngine.GameObject.Find("TurboBTN");
	Fire_BTN = UnityEngine.GameObject.Find("FireBTN");
	Time_BTN = UnityEngine.GameObject.Find("TimeBTN");
	Fan_BTN = UnityEngine.GameObject.Find("FanBTN");
	MyHight = (int) uiTexture.pixelInset.height;
	YPos = (int) uiTexture.pixelInset.y;
	
}
public virtual void  Update()
{ Touch touch;
	if (UnityEngine.Input.touchCount > 0)
	{
	for (int i = 0; i < UnityEngine.Input.touchCount; i++)
	{
			touch = UnityEngine.Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began && uiTexture.HitTest(touch.position))
			{
				StartCoroutine(OnTouchUp());
			}
		}
	}
		
	if ((BonusNumberShop + GameControler.BonusTornado) > 0)
	{
		if (BonusNumber.GetComponent<GUIText>().enabled == false)  BonusNumber.GetComponent<GUIText>().enabled = true; 
		BonusNumber.GetComponent<GUIText>().text = (BonusNumberShop + GameControler.BonusTornado).ToString();
		
	}
	else if (BonusNumber.GetComponent<GUIText>().enabled ==  true)  BonusNumber.GetComponent<GUIText>().enabled = false; 
UnityEngine.Rect inset;
if (GameControler.BonusTornado <= 0)
{
	if ((uiTexture.color.a > 0))
	{
		UnityEngine.Color color = uiTexture.color;
		color.a -= 0.02f;
		uiTexture.color = color;
	}
}
if ((uiTexture.color.a <= 0))
{
	inset = uiTexture.pixelInset;
	inset.y = -2000;
	uiTexture.pixelInset = inset;
}
else
{
	inset = uiTexture.pixelInset;
	inset.y = (YPos);
	uiTexture.pixelInset = inset;
}
}
//Shrink when pressed
public virtual System.Collections.IEnumerator OnMouseUp()
{
	const bool DEBUG=  true;
if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
{
	yield break;
}

if (GameControler.InMenu == DEBUG)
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
		int TS = GameDataManagerComponent.TornadoShop - 1;
		GameDataManagerComponent.TornadoShop = TS;
		BonusNumberShop -= 1;
		GameControler.BonusTornadoShop -= 1;
	}
	UnityEngine.GameObject.Find("SoundPlayer").gameObject.SendMessage("TurboSnd");
	this.transform.localScale = new UnityEngine.Vector3(0.02f, 0.04f, this.transform.localScale.z);
	Player.Tornado = true;
	yield return new UnityEngine.WaitForSeconds(0.2f);
	this.transform.localScale = new UnityEngine.Vector3(button_scale_X, button_scale_Y, this.transform.localScale.z);
	}
}
public virtual System.Collections.IEnumerator OnTouchUp()
{
	const bool DEBUG= true;
	if (GameControler.InMenu == DEBUG)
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
			int TS = GameDataManagerComponent.TornadoShop - 1;
			GameDataManagerComponent.TornadoShop = TS;
			BonusNumberShop -= 1;
			GameControler.BonusTornadoShop -= 1;
		}
		UnityEngine.GameObject.Find("SoundPlayer").gameObject.SendMessage("TurboSnd");
		this.transform.localScale = new UnityEngine.Vector3(0.02f, 0.04f, this.transform.localScale.z);
		Player.Tornado = true;
		yield return new UnityEngine.WaitForSeconds(0.2f);
		this.transform.localScale = new UnityEngine.Vector3(button_scale_X, button_scale_Y, this.transform.localScale.z);
	}
}
public virtual void  Main()
{
}
}
