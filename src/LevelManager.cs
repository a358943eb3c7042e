/*
 * Runs one play session: it takes the level from the static levelType and levelNum, has the 3D and
 * map builders draw it, and handles the end screen, star rating and buttons. Moving to another
 * level clears the maze, adjusts levelNum and rebuilds. The repeat and next handlers first try to
 * show an interstitial ad and skip their action when one appears. Analytics events report screens,
 * completions, ad clicks and rate-panel clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

    /// <summary>
    /// Both values are 1-based and static, so they survive scene loads; levelType 1 to 4 selects a
    /// terrain and indexes Game.levelList[levelType - 1].
    /// </summary>
    public static int levelNum = 1;
    public static int levelType = 1;

    public MazeGenerateTexture mazeGenerateTexture;
    public GameObject mapHelper;
    public RectTransform winPanel;
    public RectTransform ratePanel;

    public Canvas canvasUI;

    // ui
    private Button btnNextLevel;

    public MazeGenerate mazeGenerate { get; private set; }

    public bool winLevel { get; private set; }

    public static bool activeControls;

    public AudioClip soundEndLevel;

    public GoogleAnalyticsHelper gaHelper;

    void Start () {
        btnNextLevel = canvasUI.GetComponent<CanvasManager>().btnNextLevel;
        GetComponent<TimeCounter>().initValues();
        mazeGenerate = GetComponent<MazeGenerate>();
        mazeGenerate.levelManager = this;
        // The rating panel appears at most once; once it has been shown it is destroyed here and
        // the reference is cleared.
        if (Settings.ratePanelShow)
        {
            Destroy(ratePanel.gameObject);
            ratePanel = null;
        }
        initLevel(levelNum);
    }

    private bool enableAd = true;

    private void initLevel(int levelNum)
    {
        // Scaled time stops here, which also stalls the title fade and the delayed Player tag
        // until time resumes.
        Time.timeScale = 0;
        mapHelper.SetActive(true);

        gaHelper.analyticsScreen("Level " + levelNum + " " + getStringLevel(levelType));

        activeControls = true;

        // Ads are allowed again each time a level starts, which undoes ratePanelEventClick.
        PanelRateHelper.enableAd = true;

        winLevel = false;
        Level level = Game.levelList[levelType - 1][levelNum - 1];
        // The 3D builder takes a 0-based terrain index, while the map texture takes the 1-based
        // levelType.
        mazeGenerate.initLevel(level, levelType - 1);
        if (mazeGenerateTexture != null)
            mazeGenerateTexture.initLevel(level, levelType);
        if (GetComponent<AdGoogle>().checkInterstitial())
            GetComponent<AdGoogle>().requestInterstitial();
    }

    /// <summary>
    /// Returns the star count. With bestTime 60, a time of 50 gives 3 if every bonus was collected
    /// and 2 otherwise; 80 gives 2, since anything up to 90 (1.5 × bestTime) still counts; 100
    /// gives 1.
    /// </summary>
    public int endLevel(out int time)
    {
        string levelName = getStringLevel(LevelManager.levelType);
        activeControls = false;
        GetComponent<TimeCounter>().stop();
        winPanel.gameObject.SetActive(true);
        if (levelNum >= 7 && !Settings.ratePanelShow)
        {
            ratePanel.gameObject.SetActive(true);
            Settings.ratePanelShow = true;
            Game.savePanelPref();
            gaHelper.showRateWindowEvent();
        }
        // Next stays enabled only while another level remains in this terrain's list.
        btnNextLevel.interactable = levelNum < Game.levelList[levelType - 1].Count;
        time = GetComponent<TimeCounter>().sec_time;
        int bestTime = Game.levelList[levelType - 1][levelNum - 1].bestTime;

        gaHelper.setLevelCompleteEvent(levelName, levelNum, time, true);

        if (time <= bestTime)
        {
            int bonus = GetComponent<BonusCounter>().points, maxBonus = GetComponent<BonusCounter>().maxPoints;
            return (bonus == maxBonus) ? 3 : 2;
        }
        if (time > bestTime && time <= bestTime * 1.5)
            return 2;
        return 1;
    }

    public void incLevel()
    {
        winPanel.gameObject.SetActive(false);
        // The old maze objects are cleared before initLevel builds the new level under the same
        // parent.
        mazeGenerate.clearMaze();
        levelNum++;
        initLevel(levelNum);
    }

    public void repeatLevel()
    {
        winPanel.gameObject.SetActive(false);
        mazeGenerate.clearMaze();
        initLevel(levelNum);
    }

    public void setLevel(int level)
    {
        Application.LoadLevel(level);
    }

    public void btnMenuClick()
    {
        // Unlike repeat and next, the menu still loads after an ad is shown; only the player audio
        // is stopped.
        if (prepareAds()) // exit flag
            stopAudio();

        // Leaving before winning reports the level as not completed, with the time so far.
        if (!winLevel)
        {
            int time = GetComponent<TimeCounter>().sec_time;
            gaHelper.setLevelCompleteEvent(getStringLevel(levelType), levelNum, time, false);
        }

        setLevel(0);
    }

    public void btnRepeatClick()
    {
        // A shown ad consumes the click: audio stops and the level is not restarted in this call.
        if (prepareAds()) // exit flag
        {
            stopAudio();
            return;
        }
        repeatLevel();
    }


    public void btnNextClick()
    {
        if (prepareAds()) // exit flag
        {
            stopAudio();
            return;
        }
        incLevel();
    }

    public void setWin(bool win)
    {
        winLevel = win;
    }

    void stopAudio()
    {
        GameObject.Find("Player1").GetComponent<AudioSource>().Stop();
    }


    /// <summary>
    /// Values outside 1 to 4 yield unknown.
    /// </summary>
    string getStringLevel(int levelType)
    {
        switch (levelType) 
        {
            case 1:
                return "brick";
            case 2:
                return "grass";
            case 3:
                return "ice";
            case 4:
                return "desert";
            default:
                return "unknown";
        }
    }

    /// <summary>
    /// Returns true only when an interstitial was shown. The first ad goes out as soon as one is
    /// loaded; later ones also need MyTimer.checkReadyDelay, which is then reset. Nothing is shown
    /// while PanelRateHelper.enableAd is false.
    /// </summary>
    bool prepareAds()
    {
        MyTimer.setDeviceTime();
        Debug.Log("delay = " + MyTimer.delay);
        if (PanelRateHelper.enableAd)
        {
            if (MyTimer.firstReady)
            {
                    if (GetComponent<AdGoogle>().isInterstitialLoaded())
                    {
                        MyTimer.firstReady = false;
                        showAds();
                        return true;
                    }
                    else
                        return false;
            }
            else
            {
                if (MyTimer.checkReadyDelay() && GetComponent<AdGoogle>().isInterstitialLoaded())
                {
                    MyTimer.resetDelay();
                    showAds();
                    return true;
                }
            }
        }
        return false;
    }

    void showAds()
    {
        GetComponent<AdGoogle>().showInterstitial();
    }

    public void setGaAdClick()
    {
        gaHelper.setAdClickEvent();
    }

    public void ratePanelEventClick()
    {
        PanelRateHelper.enableAd = false;
        gaHelper.setRatePanelEvent();
    }
}
