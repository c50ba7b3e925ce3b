/*
 * Plays the main menu's entry clip, then, while the static State is "Main", keeps it idling by
 * starting a loop clip whenever none of the entry or loop clips is playing. Start sets the volume
 * and clip speeds, and Anim keeps Update from restarting a clip until that gap is seen.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

    private bool Anim;
    private int Loop = 1;
    [System.NonSerialized]
    public static string State = "Main";

    public GameDataManager GameDataManagerComponent;

    public void Start() {
		GameDataManagerComponent = GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager;
		
		State = "Main";
	
	    AudioListener.volume = PlayerPrefs.GetInt("Game_Volume");
	    
	    GetComponent<Animation>()["MM_Come"].speed = 0.3f;
	    GetComponent<Animation>()["MM_LoopA"].speed = 0.5f;
		GetComponent<Animation>()["MM_LoopB"].speed = 0.5f;
	    GetComponent<Animation>()["MM_Left"].speed = 0.5f;
	    GetComponent<Animation>()["S_Come"].speed = 0.5f;
	    GetComponent<Animation>()["S_Left"].speed = 0.5f;
	    // A negative speed with time set to the clip's length makes these clips play backwards
	    // from their last frame.
	    GetComponent<Animation>()["S_Back_M"].speed = -0.5f;
	    GetComponent<Animation>()["S_Back_M"].time = GetComponent<Animation>()["S_Back_M"].length;
	    GetComponent<Animation>()["L_Back_S"].speed = -0.5f;
	    GetComponent<Animation>()["L_Back_S"].time = GetComponent<Animation>()["L_Back_S"].length;
	    
	    GetComponent<Animation>().Play("MM_Come");
	    Anim = true;
    }

    public void Update() {

    	if(State == "Main"){
    		
    		if(!Anim){
    			
    			// The integer Range(0,5) returns 0 to 4, so LoopB is picked about one time in five
    			// and LoopA four times in five.
    			if(UnityEngine.Random.Range(0,5) == 0){
    			
    				Anim = true;
    				GetComponent<Animation>().Play("MM_LoopB");
    			}
    			else{
    			
    				Anim = true;
    				GetComponent<Animation>().Play("MM_LoopA");
    			}
    		}
    		
    		if(!GetComponent<Animation>().IsPlaying("MM_LoopA") && !GetComponent<Animation>().IsPlaying("MM_LoopB") && !GetComponent<Animation>().IsPlaying("MM_Come")){
    		
    			Anim = false;
    		}
    	}
    }
}
