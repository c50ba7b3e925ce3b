/*
 * On click, slides the Main Camera down toward y = -12, using Shop.CamInMove as a shared flag so
 * that repeated clicks are refused until the move ends.
 */
using System.Collections;
using UnityEngine;

public class MainMenuHelp : MonoBehaviour {

	private GameObject _Camera;
	
 	public void Start () { _Camera = GameObject.Find("Main Camera"); }

    public IEnumerator OnMouseUp() {
    	
    	if(Shop.CamInMove) yield break;
    	Shop.CamInMove = true;
    	// The loop stops once the camera is within 0.1 above -12, and a camera already below -12
    	// never moves.
    	while(( _Camera.transform.position.y - -12 ) > 0.1f){
    		
	    	Vector3 position = _Camera.transform.position;
	    	position.y = Mathf.Lerp(_Camera.transform.position.y, -12f, Time.deltaTime * 8);
	    	_Camera.transform.position = position;
    		
    		yield return null;
    	}
	    Shop.CamInMove = false;
    }
}
