/*
 * Sets a level-map panel's caption, tints it by level type, and on close hides it, frees the map
 * texture and resumes game time.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelMapHelper : MonoBehaviour {
    public RectTransform textureImage;
    public Image borderPanel;
    public Text textPanel;

    private void Start()
    {
        setPanelText();
    }

    public void closeLevelMap()
    {
        gameObject.SetActive(false);
        // Destroys the texture object, then clears the reference so the RawImage keeps no
        // destroyed texture.
        Destroy(textureImage.GetComponent<RawImage>().texture);
        textureImage.GetComponent<RawImage>().texture = null;
        Time.timeScale = 1;
    }

    public void setPanelColor(int levelType)
    {
        // levelType is 1-based, so type 1 reads entry 0.
        borderPanel.color = Settings.levelTypeColors[levelType - 1].borderColor;
        GetComponent<Image>().color = Settings.levelTypeColors[levelType - 1].bgColor;
    }

    private void setPanelText()
    {
        textPanel.text = Settings.s_touch;
    }
}
