/*
 * Drives the menu's level picker, which has level types 1 to 4, each shown as a panel of level
 * buttons. The back and next arrows step LevelManager.levelType and keep the radio indicator in
 * step, and setActiveLevelType shows only the matching panel. initButtons, called from Game.Start
 * after Game.records and Game.levelList are loaded, unlocks buttons and sets their numbers, stars
 * and click handlers. A click stores the level and type in LevelManager's statics and loads scene
 * 1.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CanvasMenuManager : MonoBehaviour {
	
	public Sprite star;
	public Sprite starGrey;
	
	public Text textInfo;
	public GameObject[] levelType;	
	
	public Button btnBack;
	public Button btnNext;
	public RectTransform btnAudio;
	public RectTransform btnRate;	
	
	public RadioImages radioPanel;
	
	void Start () {
		setColorSettings();
		btnAudio.GetComponent<Toggle>().isOn = Settings.audioOn;
	}
	
	public void setLevel(int level, int levelType)
	{
		LevelManager.levelNum = level;
		LevelManager.levelType = levelType;
		Application.LoadLevel(1);
	}
	
	public void setLevelType(int levelType)
	{
		LevelManager.levelType = levelType;
		textInfo.text = levelType.ToString();
	}
	
	public void levelTypeUp() {
		int currentLevelType = LevelManager.levelType;
		// The type is capped at 4; reaching 4 disables next, and any step up re-enables back.
		if (currentLevelType < 4) {
			currentLevelType++;
			btnBack.interactable = true;
			radioPanel.incSelectedNum();
			if (currentLevelType == 4) 
			{
				btnNext.interactable = false;
			}
		}
		LevelManager.levelType = currentLevelType;
		setActiveLevelType();
	}
	
	public void levelTypeDown() {
		int currentLevelType = LevelManager.levelType;
		if (currentLevelType > 1) {
			currentLevelType--;
			btnNext.interactable = true;
			radioPanel.decSelectedNum();
			if (currentLevelType == 1) 
			{
				btnBack.interactable = false;
			}
		}
		LevelManager.levelType = currentLevelType;
		setActiveLevelType();
	}
	
	void setActiveLevelType() {
		for (int i=0;i<(levelType.Length);i++)
		{
			if ((i+1) == LevelManager.levelType) 
			{
				levelType[i].SetActive(true);
			}
			else
			{
				levelType[i].SetActive(false);
			}
		}
	}
	
	public void initButtons()
	{
		if (LevelManager.levelType == 1) 
		{
			btnBack.interactable = false;
		}
		if (LevelManager.levelType == 4) 
		{
			btnNext.interactable = false;
		}
		
		radioPanel.initRadio();
		
		List<LevelRecord>[] records = Game.records;
		
		
		for (int i=0;i<levelType.Length;i++)
		{
			Button[] buttons = levelType[i].GetComponent<PanelButtons>().buttons;
			// numLevel counts the recorded levels of this type. records has four entries, so
			// levelType must hold at most four panels.
			int numLevel = records[i].Count;
			
			for (int j=0;j<buttons.Length;j++)
			{
				Button button = buttons[j];
				RectTransform[] starsChild = button.GetComponentsInChildren<RectTransform>();
				
				// Unlocks up to one level past the last recorded one, but never past the level
				// count. For example, 3 records and 10 levels unlock buttons 0 to 3, that is
				// levels 1 to 4.
				button.interactable = ((j <= numLevel) && (j < Game.levelList[i].Count));
				if (button.IsInteractable())
				{
					button.GetComponentInChildren<Text>().text = (j+1).ToString();
					addButtonListener(button, (j+1), (i+1));					
				}
				else
				{
					button.GetComponentInChildren<Text>().text = string.Empty;
				}
				
				foreach (RectTransform starChild in starsChild)
				{
					// Stars show only for recorded levels: Star1 is always lit, Star2 is lit
					// unless the rating is 1, and Star3 is lit only for 3. records[i][j] relies on
					// records being in level order. Unrecorded levels hide all three stars.
					if (j+1 <= numLevel) {
						if (starChild.name == "Star1")
						{
							starChild.GetComponent<Image>().sprite = star;
						}
						if (starChild.name == "Star2")
						{
							if (records[i][j].stars == 1)
							{
								starChild.GetComponent<Image>().sprite = starGrey;
							}
							else
							{
								starChild.GetComponent<Image>().sprite = star;
							}
						}
						if (starChild.name == "Star3")
						{
							if (records[i][j].stars == 3)
							{
								starChild.GetComponent<Image>().sprite = star;
							}
							else
							{
								starChild.GetComponent<Image>().sprite = starGrey;
							}
						}
					} else {
						if ((starChild.name == "Star1") || (starChild.name == "Star2") || (starChild.name == "Star3"))
						{
							starChild.gameObject.SetActive(false);
						}
						
					}
				}
				
			}
		}
		
		setActiveLevelType();
	}
	
	void addButtonListener(Button button, int level, int levelType) {
		// The closure captures the 1-based level and type; levels past the type's list get no
		// handler.
		if (level <= Game.levelList[levelType-1].Count)
		{
			button.onClick.AddListener(() => setLevel(level, levelType));
		}
	}
	
	void setColorSettings() 
	{
		for (int i=0;i<levelType.Length;i++)
		{
			Color bgColor = levelType[i].GetComponent<Image>().color;
			Color buttonColor = levelType[i].GetComponent<PanelButtons>().panelImage.GetComponent<Image>().color;
			// Settings.levelTypeColors needs a slot for every panel; each slot takes the panel's
			// button colour and background colour.
			Settings.levelTypeColors[i] = new LevelTypeColors(buttonColor, bgColor);
		}
	}	
}
