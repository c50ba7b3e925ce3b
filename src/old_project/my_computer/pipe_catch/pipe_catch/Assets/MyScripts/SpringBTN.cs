/*
 * Spring season button with no unlock check. Update always pulses the scale around MyScale (x
 * within ±0.03, y within ±0.005). A click shows the Spring object with its children and
 * grandchildren, sets MainMenu.State to "World1" and plays "S_Left" on MainMenus.
 */
using System;
using UnityEngine;

[Serializable]
public class SpringBTN : MonoBehaviour
{
	private GameObject MainMenus;

	public GameObject Spring;

	private float XS;

	private float YS;

	private float MyScale;

	public void Start()
	{
		MainMenus = GameObject.Find("MainMenus");
		MyScale = transform.localScale.x / 1.52f;
	}

	public void Update()
	{
		XS = Mathf.PingPong(Time.time / 3f, 0.06f);
		YS = Mathf.PingPong(Time.time / 18f, 0.01f);
		Vector3 localScale = transform.localScale;
		localScale.x = MyScale + (XS - 0.03f);
		transform.localScale = localScale;
		localScale = transform.localScale;
		localScale.y = MyScale + (YS - 0.005f);
		transform.localScale = localScale;
	}

	public void OnMouseUp()
	{
		Spring.SetActive(true);
		for (int i = 0; i < Spring.transform.childCount; i++)
		{
			Spring.transform.GetChild(i).gameObject.SetActive(true);
			if (Spring.transform.GetChild(i).childCount > 0)
			{
				for (int j = 0; j < Spring.transform.GetChild(i).childCount; j++)
				{
					Spring.transform.GetChild(i).GetChild(j).gameObject.SetActive(true);
				}
			}
		}
		MainMenu.State = "World1";
		MainMenus.GetComponent<Animation>().Play("S_Left");
	}
}
