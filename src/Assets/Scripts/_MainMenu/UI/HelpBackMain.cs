/*
 * Moves the Main Camera smoothly back toward y = 0 on release. It sets the shared Shop.CamInMove
 * flag while moving and does nothing if that flag is already set.
 */
using System.Collections;
using UnityEngine;

public class HelpBackMain : MonoBehaviour
{
	GameObject _Camera;
	
	public virtual void Start()
	{
		_Camera = GameObject.Find("Main Camera");
	}
	
	public virtual IEnumerator OnMouseUp()
	{
		if (Shop.CamInMove)
		{
			yield break;
		}
		Shop.CamInMove = true;
		// Each frame the camera covers a fraction of the remaining gap, so the loop stops once y
		// passes -0.1 rather than at exactly 0. A camera already at -0.1 or above does not move.
		while (_Camera.transform.position.y < -0.1f)
		{
			float y = Mathf.Lerp(_Camera.transform.position.y, 0, Time.deltaTime * 8);
			Vector3 pos = _Camera.transform.position;
			pos.y = y;
			_Camera.transform.position = pos;
			yield return null;
		}
		Shop.CamInMove = false;
	}
	
	public HelpBackMain()
	{
	}
}
