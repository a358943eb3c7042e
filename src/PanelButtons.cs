/*
 * Holds inspector references to a panel's buttons and image, with no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelButtons : MonoBehaviour
{
    public Button[] buttons;
    public RectTransform panelImage;
}
