/*
 * Score board panel. StartScoreBoardGUI enables the component, stores the mode, level and score,
 * and passes them to the share and send buttons. It then starts LoadBoard, which fills
 * BoardData.OnlineData, waits for GetScoreFromServer and fills the name and score rows. A spinner
 * is drawn by OnGUI while the request runs. Update shows the login button or the share and send
 * buttons, depending on FB.IsLoggedIn.
 */
using System;
using UnityEngine;

[System.Serializable]
public class FB_Load : MonoBehaviour
{
	public UnityEngine.GUIText[] playersNames;

	public UnityEngine.GUIText[] playersScore;

	public UnityEngine.GUITexture[] playersPic;
	
	public GameObject LoginBTN;
	public GameObject ShareBTN;
	public GameObject SendBTN;
	
	GameObject InviteBTN;
	
	public GameDataManager GameDataManagerComponent;
	
	private string Mode;
	private int Level;
	private int Score;
	
	private bool ShowGUI;
	
	public Texture2D LoadingTexture;
	
	private float rotAngle;
	
	private int width=  1438;
	
	private int height=  900;
	
	public virtual void  Start()
	{
		InviteBTN = UnityEngine.GameObject.Find("InviteFreinds");
		
	}
	public virtual void  StartScoreBoardGUI(string mode, int level, int score)
	{
		// Enabling the component turns on its Update and OnGUI callbacks.
		enabled = true;
		Mode = mode;
		Level = level;
		Score = score;
		GameDataManagerComponent = GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager;
		ShareBTN.GetComponent<FB_Share>().initData(mode, level, score);
		SendBTN.GetComponent<FB_Send>().initData(mode, level, score);
		StartCoroutine(LoadBoard());
	}
	public virtual System.Collections.IEnumerator LoadBoard()
	{
		ShowGUI = true;
		GameData board = GameDataManagerComponent.BoardData;
		board.OnlineData["mode"] = Mode;
		board.OnlineData["level"] = Level;
		board.OnlineData["score"] = Score;
		// When not logged in, the name field is sent as an empty string.
		board.OnlineData["name"] = FB.IsLoggedIn ? FB.UserName : string.Empty;
		// Yielding the nested coroutine keeps the spinner up until the server call finishes.
		yield return StartCoroutine(board.GetScoreFromServer());
		ShowGUI = false;
		ShowPlayerList();
	}
	public virtual void  Update()
	{
		LoginBTN.SetActive(!FB.IsLoggedIn);
		ShareBTN.SetActive(FB.IsLoggedIn);
		SendBTN.SetActive(FB.IsLoggedIn);
		// 5 degrees per frame makes one full turn every 72 frames.
		if (ShowGUI)
			rotAngle += 5;
	}
	public virtual void  OnGUI()
	{
		if (!ShowGUI)
			return;
		// The matrix maps the 1438x900 layout onto the screen; the pivot (719,450) is its centre,
		// and the 100x100 rect at (669,400) is centred on it.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1f * Screen.width / width, 1f * Screen.height / height, 1f));
		GUIUtility.RotateAroundPivot(rotAngle, new Vector2(719, 450));
		GUI.DrawTexture(new Rect(669, 400, 100, 100), LoadingTexture);
	}
	public virtual void  ShowPlayerList()
	{
		WyrmTale.JSON[] players = GameDataManagerComponent.BoardData.OnlineData.ToArray("players");
		// Rows beyond the number of players are blanked; players beyond the number of rows are not
		// shown.
		for (int i = 0; i < playersNames.Length; i++)
		{
			playersNames[i].text = i < players.Length ? players[i].ToString("name") : string.Empty;
			playersScore[i].text = i < players.Length ? string.Empty + players[i].ToInt("score") : string.Empty;
		}
	}
}
