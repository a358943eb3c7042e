/*
 * Forwards game analytics to a GoogleAnalyticsV4 component assigned in the inspector: screen
 * views, a level timing hit, level outcome events, ad click and rate-window events, and session
 * start and stop. Every method first checks that reference for null, so with no component assigned
 * each call does nothing.
 */
using UnityEngine;

public class GoogleAnalyticsHelper : MonoBehaviour {

    public GoogleAnalyticsV4 googleAnalytics;

    void Start () {
       
	}
    public void analyticsScreen(string text)
    {
        if (googleAnalytics != null)
        {
            googleAnalytics.LogScreen(text);
        }

    }
    /// <summary>
    /// The timing interval is fixed at 50 whatever is passed in; the arguments only shape the
    /// label, so (\"ice\", 3) gives \"Level 3 ice complete\".
    /// </summary>
    public void setLevelTimer(string levelType, int levelNum)
    {
        if (googleAnalytics != null)
        {
            googleAnalytics.LogTiming(new TimingHitBuilder().SetTimingCategory("LevelCompleteTime")
             .SetTimingInterval(50)
             .SetTimingLabel("Level " + levelNum + " " + levelType + " complete"));
            
        }
    }
    /// <summary>
    /// Names are joined without separators: \"ice\", 3, time 42, complete true gives category
    /// \"LevelComplete\", action \"Level3iceComplete\" and label \"Level3iceComplete t=42s\".
    /// </summary>
    public void setLevelCompleteEvent(string levelType, int levelNum, int time, bool complete)
    {
        string completeText = complete ? "Complete" : "Fail";
        if (googleAnalytics != null)
        {
            googleAnalytics.LogEvent(new EventHitBuilder()
                .SetEventCategory("Level" + completeText)
                .SetEventAction("Level"+levelNum + levelType + completeText)
                .SetEventLabel("Level" + levelNum + levelType + completeText + " t=" + time + "s"));
        }
    }

    public void setAdClickEvent()
    {
        if (googleAnalytics != null)
        {
            googleAnalytics.LogEvent(new EventHitBuilder()
                .SetEventCategory("AdClick")
                .SetEventAction("AdFullClick"));
        }
    }

    public void setRatePanelEvent()
    {
        if (googleAnalytics != null)
        {
            googleAnalytics.LogEvent(new EventHitBuilder()
                .SetEventCategory("WindowClick")
                .SetEventAction("RateWindowClick"));
        }
    }

    public void showRateWindowEvent()
    {
        if (googleAnalytics != null)
        {
            googleAnalytics.LogEvent(new EventHitBuilder()
                .SetEventCategory("WindowShow")
                .SetEventAction("RateWindowShow"));
        }

    }

    public void gaStartSession()
    {
        if (googleAnalytics != null)
        {
            googleAnalytics.StartSession();
        }
    }
    public void gaStopSession()
    {
        if (googleAnalytics != null)
        {
            googleAnalytics.StopSession();
        }
    }
}
