/*
 * Loads shared game state once per run and keeps per-type progress. The first Start (static
 * startGame still false) restores prefs, sets up settings and screen data, reads levels.xml into
 * levelList, and loads saved results into records and maxLevel. Every Start then builds the menu
 * buttons. addNewRecord keeps records, maxLevel and the database in step after a win, and
 * OnDestroy saves prefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Game : MonoBehaviour {
	
	public Canvas canvas;
	public Font font1;
	
	public static bool startGame = false;
	/// <summary>
	/// maxLevel[t] is the highest playable level of type t+1: one past the recorded count unless
	/// every level is done.
	/// </summary>
	public static int[] maxLevel = new int[4];
	public static List<LevelRecord>[] records = new List<LevelRecord>[4];
	
	public static List<Level>[] levelList { get; private set; }
	private static DBManager db;
		
	void Start () 
	{
		if(!startGame)
		{
			loadPrefs();
			Settings.setStrings();
			ScreenManager.init();
			XMLReader xmlReader = new XMLReader();
			xmlReader.readXml("levels.xml");
			levelList = xmlReader.levelList;
			
			db = new DBManager();
			List<int[]>[] data = db.returnData();
			addRecords(data);			
		}
		
		canvas.GetComponent<CanvasMenuManager>().initButtons();
		startGame = true;
	}
	
	IEnumerator startLevel() {
		yield return new WaitForSeconds(1);
		canvas.GetComponent<CanvasMenuManager>().setLevel(1, 1);
	}
	
	List<int[]>[] generateRecords()
	{
		List<int[]>[] result = new List<int[]>[4];
		
		for (int i=0;i<result.Length;i++)
		{
			result[i] = new List<int[]>();
		}
		
		// Fixed sample rows in the {level_num, result, rating} layout: type 1 gets three, type 2
		// two, type 3 one.
		int[] rec1 = {1, 0, 3};
		int[] rec2 = {2, 0, 2};
		int[] rec3 = {3, 0, 1};
		result[0].Add(rec1);
		result[0].Add(rec2);
		result[0].Add(rec3);
		result[1].Add(rec1);
		result[1].Add(rec2);
		result[2].Add(rec1);

		return result;
	}
	
	void addRecords(List<int[]>[] data)
	{
		for (int i=0;i<records.Length;i++) 
		{
			records[i] = new List<LevelRecord>();
		}
		
		for (int i=0;i<data.Length;i++)
		{
			foreach (int[] data_i in data[i])
			{
				records[i].Add(new LevelRecord(data_i[0], data_i[2]));
			}
			// For example, 3 records of 10 levels gives maxLevel 4, and 10 of 10 gives 10.
			if (records[i].Count < levelList[i].Count) {
				maxLevel[i] = records[i].Count + 1;
			} 
			else
			{
				maxLevel[i] = records[i].Count;
			}
		}
	}
	
	public static void addNewRecord(int levelType, int time, int stars) {
		
		int levelNum = LevelManager.levelNum;
		int lType = levelType - 1;
		
		// Winning the newest unlocked level appends a record and inserts a row. Replaying an
		// earlier level updates stars and time only when the star count rises. Records are indexed
		// by levelNum-1, so they must be in level order.
		if ((maxLevel[lType] == levelNum) && (records[lType].Count < levelList[lType].Count)) 
		{
			records[lType].Add(new LevelRecord(levelNum, stars));
			db.insertRecord(levelNum, levelType, time, stars);
		}
		else
		{
			if (records[lType][levelNum-1].stars < stars)
			{
				records[lType][levelNum-1].setStars(stars);
				db.updateRecord(levelNum, levelType, time, stars);
			}
		}
		
		if (records[lType].Count < levelList[lType].Count) 
		{
			maxLevel[lType] = records[lType].Count + 1;
		} 
	}
	
	void printData(List<int[]> data)
	{
		string str = string.Empty;
		foreach(int[] rec in data)
		{
			str = str + rec[0] + " " + rec[1] + " " + rec[2] + "\n"; 
		}
		
		canvas.GetComponent<CanvasMenuManager>().textInfo.text = str;
		
	}
	
	public void changeAudio(bool check)
	{
		Settings.audioOn = check;
	}
	
	public void leaveRating()
	{
		Application.OpenURL ("http://play.google.com/store/apps/details?id=ru.torlevik.maze3d");
	}
	
	public void loadRewardedAds()
	{
	}
	
	private void loadPrefs() {
		// A saved type above 0 is applied once and then reset to 0.
		if (PlayerPrefs.GetInt("LevelType") > 0)
		{
			LevelManager.levelType = PlayerPrefs.GetInt("LevelType");
			PlayerPrefs.SetInt("LevelType", 0);
		}
		// AudioOn is -1 for off and 1 for on; 0, the unset value, keeps the current setting.
		if (PlayerPrefs.GetInt("AudioOn") == -1)
		{
			Settings.audioOn = false;
			canvas.GetComponent<CanvasMenuManager>().btnAudio.GetComponent<Toggle>().isOn = false;
		}
		else
		if (PlayerPrefs.GetInt("AudioOn") == 1)
		{
			Settings.audioOn = true;
			canvas.GetComponent<CanvasMenuManager>().btnAudio.GetComponent<Toggle>().isOn = true;
		}
		
		if (PlayerPrefs.GetInt("RatePanel") == 1)
		{
			Settings.ratePanelShow = true;
		}
		else
		{
			Settings.ratePanelShow = false;
		}
	}
	
	private void savePrefs() 
	{
		PlayerPrefs.SetInt("LevelType", LevelManager.levelType);
		if (Settings.audioOn)
		{
			PlayerPrefs.SetInt("AudioOn", 1);
		}
		else
		{
			// -1 rather than 0, so that loadPrefs can tell "off" from an unset key.
			PlayerPrefs.SetInt("AudioOn", -1);
		}
	}
	
	public static void savePanelPref() 
	{
		PlayerPrefs.SetInt("RatePanel", 1);
	}
	
	private void OnDestroy() 
	{
		savePrefs();
	}
}
