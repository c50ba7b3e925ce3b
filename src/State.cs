/*
 * Sums stars over the normal levels and counts medals over the survival levels, then writes the
 * five totals into their text meshes once in Start.
 */
using UnityEngine;

public class State : MonoBehaviour {
	
	public TextMesh Stars;
	public TextMesh Boronz;
	public TextMesh Silver;
	public TextMesh Gold;
	public TextMesh Platin;
	public GameDataManager GameDataManagerComponent;
	
	
	private int StarsNumber = 0;
	private int BoronzNumber = 0;
	private int SilverNumber = 0;
	private int GoldNumber = 0;
	private int PlatinNumber = 0;
	
	public void Start () {
	
		GameDataManagerComponent = GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager;
	
		for (int i = 0; i < GameDataManagerComponent.LevelCount; i++) StarsNumber += GameDataManagerComponent.getLevelMedalStar(i);
		for (int j = 0; j < GameDataManagerComponent.LevelCountSurvival; j++) {
		
			int Num = GameDataManagerComponent.getLevelMedalStar(j, "survival");
			// Each survival value counts toward every tier it exceeds, so a value of 4 adds one
			// bronze, one silver and two gold.
			if(Num > 0) BoronzNumber ++;
			if(Num > 1) SilverNumber ++;
			if(Num > 2) GoldNumber ++;
			if(Num > 3) GoldNumber ++;
			if(Num > 4) GoldNumber ++;
			// A value above 5 adds one platinum on top of three gold.
			if(Num > 5) PlatinNumber ++;
			
		}
		
		Stars.text = StarsNumber.ToString();
		Boronz.text = BoronzNumber.ToString();
		Silver.text = SilverNumber.ToString();
		Gold.text = GoldNumber.ToString();
		Platin.text = PlatinNumber.ToString();
	}

	public void Update () {
		
	}
}
