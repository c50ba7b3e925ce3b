using UnityEngine;

// The saved progress of the game, kept in PlayerPrefs: coins, shop items, best scores,
// campaign stars, survival medals and the open levels. It sits on the "Startup" object.
[System.Serializable]
public class GameDataManager : MonoBehaviour
{
	public GameData BoardData = new GameData();

	public virtual int Coins
	{
		get { return PlayerPrefs.GetInt("GameCoinsNumber"); }
		set { PlayerPrefs.SetInt("GameCoinsNumber", value); }
	}

	public virtual int LevelCount
	{
		get { return PlayerPrefs.GetInt("LevelCount"); }
		set { PlayerPrefs.SetInt("LevelCount", value); }
	}

	public virtual int LevelCountSurvival
	{
		get { return PlayerPrefs.GetInt("LevelCountSurvival"); }
		set { PlayerPrefs.SetInt("LevelCountSurvival", value); }
	}

	public virtual int TimeShop { get { return getItem("TimeShop"); } set { setItem("TimeShop", value); } }
	public virtual int FanShop { get { return getItem("FanShop"); } set { setItem("FanShop", value); } }
	public virtual int TornadoShop { get { return getItem("TornadoShop"); } set { setItem("TornadoShop", value); } }

	public virtual int getItem(string id)
	{
		return PlayerPrefs.GetInt(id);
	}

	public virtual void setItem(string id, int n)
	{
		PlayerPrefs.SetInt(id, n);
	}

	static string ScoreKey(int level, string mode)
	{
		return (mode == "survival" ? "S" : "") + "L" + level + "_Score";
	}

	public virtual int getLevelScore(int level)
	{
		return getLevelScore(level, "campaign");
	}

	public virtual int getLevelScore(int level, string mode)
	{
		return PlayerPrefs.GetInt(ScoreKey(level, mode));
	}

	public virtual void setLevelScore(int level, int score)
	{
		setLevelScore(level, score, "campaign");
	}

	public virtual void setLevelScore(int level, int score, string mode)
	{
		if (score > getLevelScore(level, mode))
			PlayerPrefs.SetInt(ScoreKey(level, mode), score);
	}

	// Campaign: stars 0-3. Survival: the medal 0-6 (1-5 bronze to gold, 6 platinum).
	public virtual int getLevelMedalStar(int level)
	{
		return PlayerPrefs.GetInt("L" + level + "_Star");
	}

	public virtual int getLevelMedalStar(int level, string mode)
	{
		return mode == "survival" ? PlayerPrefs.GetInt("SL" + level + "_Medal") : getLevelMedalStar(level);
	}

	public virtual void setLevelCampaignStar(int level, int stars)
	{
		if (stars > getLevelMedalStar(level))
			PlayerPrefs.SetInt("L" + level + "_Star", stars);
		if (LevelCount < level + 1)
			LevelCount = level + 1;
	}

	public virtual void setSurvivalMedal(int level, int medal)
	{
		if (medal > getLevelMedalStar(level, "survival"))
			PlayerPrefs.SetInt("SL" + level + "_Medal", medal);
		if (LevelCountSurvival < level + 1)
			LevelCountSurvival = level + 1;
	}

	// The first-run values: the first level of each mode is open.
	public virtual void initialize()
	{
		if (LevelCount < 1)
			LevelCount = 1;
		if (LevelCountSurvival < 1)
			LevelCountSurvival = 1;
	}

	// Clears the scoreboard data as each level starts.
	public virtual void resetBoardData()
	{
		BoardData.OnlineData = new WyrmTale.JSON();
	}
}
