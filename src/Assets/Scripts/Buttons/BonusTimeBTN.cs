using UnityEngine;

[System.Serializable]
public class BonusTimeBTN : MonoBehaviour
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
	private UnityEngine.GameObject Fan_BTN;
	private UnityEngine.GameObject Tornado_BTN;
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

		BonusNumberShop = GameDataManagerComponent.TimeShop;
		BonusNumber = UnityEngine.GameObject.Find("TimeBTN_Num");
		NumberPos = BonusNumber.transform.position.y;
		YPos =  (int) uiTexture.pixelInset.y;
		MyHight = (int) uiTexture.pixelInset.height;
		Fan_BTN = UnityEngine.GameObject.Find("FanBTN");
		Tornado_BTN = UnityEngine.GameObject.Find("TornadoBTN");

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
			
		if ((BonusNumberShop + GameControler.BonusTime) > 0)
		{
			if (BonusNumber.GetComponent<GUIText>().enabled == false)  BonusNumber.GetComponent<GUIText>().enabled = true; 
			BonusNumber.GetComponent<GUIText>().text = (BonusNumberShop + GameControler.BonusTime).ToString();
			
		}
		else if (BonusNumber.GetComponent<GUIText>().enabled ==  true)  BonusNumber.GetComponent<GUIText>().enabled = false; 
		UnityEngine.Rect inset;
		UnityEngine.Vector3 numberPosition;
		if (GameControler.BonusTime <= 0)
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
		const bool DEBUG=  true;
	if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
	{
		yield break;
	}

	if (GameControler.InMenu == DEBUG)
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
			int TS = GameDataManagerComponent.TimeShop - 1;
			GameDataManagerComponent.TimeShop = TS;
			BonusNumberShop -= 1;
			GameControler.BonusTimeShop -= 1;
		}
			UnityEngine.GameObject.Find("SoundPlayer").gameObject.SendMessage("TimeSnd");
			this.transform.localScale = new UnityEngine.Vector3(0.02f, 0.04f, this.transform.localScale.z);
			GameControler.TimeBonusShow = true;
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
		if ((GameControler.BonusTime > 0 || GameDataManagerComponent.TimeShop > 0))
		{	
		if (GameControler.BonusTime > 0)
		{
			GameControler.BonusTime -= 1;
		}
		else
		{
			int TS = GameDataManagerComponent.TimeShop - 1;
			GameDataManagerComponent.TimeShop = TS;
			BonusNumberShop -= 1;
			GameControler.BonusTimeShop -= 1;
		}
			UnityEngine.GameObject.Find("SoundPlayer").gameObject.SendMessage("TimeSnd");
			this.transform.localScale = new UnityEngine.Vector3(0.02f, 0.04f, this.transform.localScale.z);
			GameControler.TimeBonusShow = true;
			yield return new UnityEngine.WaitForSeconds(0.2f);
			this.transform.localScale = new UnityEngine.Vector3(button_scale_X, button_scale_Y, this.transform.localScale.z);
		}
	}
	public virtual void  Main()
	{
	}
}
