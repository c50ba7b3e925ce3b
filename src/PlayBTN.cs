/*
 * On click, sets MainMenu.State to "Worlds" so MainMenu stops starting idle loops, waits frame by
 * frame until MM_Left ends, then plays S_Come.
 */
using System.Collections;
using UnityEngine;

public class PlayBTN : MonoBehaviour {

	private GameObject MainMenus;
 	public void Start () { MainMenus = GameObject.Find("MainMenus"); }

	public void Update () {
		
	}
	
    public IEnumerator OnMouseUp() {
    
    	MainMenu.State = "Worlds";
    	
    	MainMenus.GetComponent<Animation>().Play("MM_Left");
    	while(MainMenus.GetComponent<Animation>().IsPlaying("MM_Left")) yield return null;
    	
        MainMenus.GetComponent<Animation>().Play("S_Come");

    }
}
