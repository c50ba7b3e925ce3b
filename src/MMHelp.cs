/*
 * Shows one entry of HelpPictures at a time, stepping forward or back with wrap-around at both
 * ends.
 */
using UnityEngine;

public class MMHelp : MonoBehaviour {

	public GameObject[] HelpPictures;
	private int Num = 0;
	
	public void Next () {
		
		Num ++;
		// With three pictures, stepping forward from index 2 gives 3, which wraps to 0.
		if(Num > HelpPictures.Length - 1) Num = 0;
		Show (Num);
	}
	
	public void Back () {
		
		Num --;
		if(Num < 0) Num = HelpPictures.Length - 1;
		Show (Num);
	}
	
	public void Show (int N) {
		for(int i = 0; i < HelpPictures.Length; i++) HelpPictures[i].SetActive(false);
		HelpPictures[N].SetActive(true);
	}
}
