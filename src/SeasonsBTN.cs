/*
 * Opens a season's level buttons when it is clicked. Locked seasons show LockTexture and ignore
 * clicks; otherwise the season list is hidden and the button group is shown along with its
 * children and grandchildren.
 */
using UnityEngine;

public class SeasonsBTN : MonoBehaviour {

	public GameObject Buttons;
	public GameObject Seasons;
	public GameObject ButtonsBack;
	public GameObject BackBTN;
	public int LevelsNumber = 0;
	public Texture2D LockTexture;
	public int SeasonLimit = 0;
	public bool FirstSeason = false;
	public GameDataManager GameDataManagerComponent;

	public void Start () {
		
		GameDataManagerComponent = GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager;
		
		// A season is locked when it is not FirstSeason and LevelCount is below SeasonLimit, the
		// same rule OnMouseDown checks.
		if( !FirstSeason && GameDataManagerComponent.LevelCount < SeasonLimit) GetComponent<Renderer>().material.mainTexture = LockTexture;
	}
	
	public void OnMouseDown () {
		
		if(GameDataManagerComponent.LevelCount < SeasonLimit && !FirstSeason) return;
		
		Seasons.SetActive(false);			
		for (int i = 0; i < Seasons.transform.childCount; i++) Seasons.transform.GetChild(i).gameObject.SetActive(false);
			
		// Passes LevelsNumber - 1 to the back button's GetClose handler, so a LevelsNumber of 0
		// sends -1.
		BackBTN.SendMessage("GetClose", LevelsNumber-1);
		ButtonsBack.SetActive(true);
		Buttons.SetActive(true);
		for (int j = 0; j < Buttons.transform.childCount; j++) {
			Buttons.transform.GetChild(j).gameObject.SetActive(true);
			
			if(Buttons.transform.GetChild(j).childCount > 0) {
				for (int k = 0; k < Buttons.transform.GetChild(j).childCount; k++) Buttons.transform.GetChild(j).GetChild(k).gameObject.SetActive(true);
			}
		}
	}
	

}
