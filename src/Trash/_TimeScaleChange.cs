/*
 * When Enable is set, number keys 0 to 8 set the time scale, and OnGUI can show elapsed level time
 * as mm:ss.
 */
using System;
using UnityEngine;

[Serializable ()]
public class _TimeScaleChange : MonoBehaviour {
	
	public bool Enable;
	public bool TimeShow;
	
	private int minutes;
    private int seconds;
	
	public virtual void Start (){
	
		minutes = 0;
        seconds = 0;
		
		
	}
	
	public virtual void Update(){
		if (!Enable)
			return;
		
		
		if (Input.GetKeyDown (KeyCode.Alpha0)) {
			// Key 0 gives half speed, and keys 1 to 8 set the scale to their own number.
			Time.timeScale = 0.5F;
		}
		
		if (Input.GetKeyDown (KeyCode.Alpha1)) {
			Time.timeScale = 1F;
		}
		
		if (Input.GetKeyDown (KeyCode.Alpha2)) {
			Time.timeScale = 2F;
		}
		
		if (Input.GetKeyDown (KeyCode.Alpha3)) {
			Time.timeScale = 3F;
		}
		
		if (Input.GetKeyDown (KeyCode.Alpha4)) {
			Time.timeScale = 4F;
		}
		
		if (Input.GetKeyDown (KeyCode.Alpha5)) {
			Time.timeScale = 5F;
		}
		
		if (Input.GetKeyDown (KeyCode.Alpha6)) {
			Time.timeScale = 6F;
		}
		
		if (Input.GetKeyDown (KeyCode.Alpha7)) {
			Time.timeScale = 7F;
		}
		
		if (Input.GetKeyDown (KeyCode.Alpha8)) {
			Time.timeScale = 8F;
		}		
	}
	
	
	
	public virtual void OnGUI(){
		if (!Enable)
			return;
		
		
		if (TimeShow){
		// The int cast applies before the division, so 125.7 seconds gives 125 / 60 = 2 and 125 %
		// 60 = 5, shown as 02:05.
		minutes = (int) Time.timeSinceLevelLoad / 60;
        seconds = (int) Time.timeSinceLevelLoad % 60;

		GUI.Label (new Rect (200, 10, 100, 100), string.Format ("{0:00}:{1:00}", minutes, seconds));
		

		}
    	
	}
}
