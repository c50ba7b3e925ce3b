/*
 * On click, unless MainMenuControler.CameraInMove is set, sets MainMenuControler.State to the
 * survival page and sends Posation to the menu controller's CameraMove handler.
 */
using UnityEngine;

public class SurvivalBTN : MonoBehaviour {

	public Vector3 Posation;
	
	private GameObject MenuControler;
 	public void Start () { MenuControler = GameObject.Find("MenuController"); }
 	
     public void OnMouseDown() {
 		  
   		if(MainMenuControler.CameraInMove) return;
 		  
      	MainMenuControler.State = "SurvivalPage";
      	
      	MenuControler.SendMessage("CameraMove", Posation);
     }
     
}
