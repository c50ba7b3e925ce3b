using Boo.Lang.Runtime;
using Boo.Lang;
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
		enabled = true;
		Mode = mode;
		Level = level;
		Score = score;
		GameDataManagerComponent = GameObject.Find("Startup").GetComponent("GameDataManager") as GameDataManager;
	}
	public virtual void  Update()
	{
	}
	public virtual void  OnGUI()
	{
	}
	public virtual void  ShowPlayerList()
	{
	}
	public virtual void  Main()
	{
	}
}
