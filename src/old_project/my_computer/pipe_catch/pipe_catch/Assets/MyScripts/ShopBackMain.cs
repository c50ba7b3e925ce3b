/*
 * A click slides the "Main Camera" back toward x = 0. The shared Shop.CamInMove flag blocks a
 * second slide while one runs.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ShopBackMain : MonoBehaviour
{
	private GameObject _Camera;

	public void Start()
	{
		_Camera = GameObject.Find("Main Camera");
	}

	public IEnumerator OnMouseUp()
	{
		if (Shop.CamInMove)
		{
			yield break;
		}
		Shop.CamInMove = true;
		while (_Camera.transform.position.x < -0.1f)
		{
			// Each frame moves the camera by a share of deltaTime×8 of the remaining gap: from x =
			// -10 with deltaTime 0.02 it reaches -8.4. The slide stops once x ≥ -0.1.
			float x = Mathf.Lerp(_Camera.transform.position.x, 0f, Time.deltaTime * 8f);
			Vector3 position = _Camera.transform.position;
			position.x = x;
			_Camera.transform.position = position;
			yield return null;
		}
		Shop.CamInMove = false;
	}
}
