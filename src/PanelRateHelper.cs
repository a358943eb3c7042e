/*
 * A rating prompt: fills its texts from Settings. Rating reports the click through the scene's
 * LevelManager, opens the store page and destroys the panel, while cancel only destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelRateHelper : MonoBehaviour {

    public Text txt1, txt2, txtRate, txtCancel;

    public static bool enableAd = true;
    
    private void Start()
    {
        txt1.text = Settings.s_rate1;
        txt2.text = Settings.s_enjoy1;
        txtRate.text = Settings.s_rate2;
        txtCancel.text = Settings.s_cancel;
    }

    public void leaveRating()
    {
        LevelManager levelManager = FindObjectOfType(typeof(LevelManager)) as LevelManager;
        levelManager.ratePanelEventClick();

        Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.maze3d");

        closePanel();
    }

    public void closePanel()
    {
        Destroy(gameObject);
    }
}
