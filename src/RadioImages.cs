/*
 * Keeps a selected index into a row of toggles, starting from LevelManager.levelType minus one
 * (type 2 selects index 1). It steps the index up or down, clamped to the array bounds, and
 * switches that toggle on.
 */
using UnityEngine;
using UnityEngine.UI;

public class RadioImages : MonoBehaviour {
    public Toggle[] toggleButtons;

    private int selectedBtnNum;

    public void initRadio()
    {
        selectedBtnNum = LevelManager.levelType - 1;
        selectedBtnOn();
    }

    private void selectedBtnOn()
    {
        // Only the selected toggle is set on; the others are not changed here.
        for (int i = 0; i < toggleButtons.Length; i++)
        {
            if (i == selectedBtnNum)
            {
                toggleButtons[i].isOn = true;
            }
        }
    }

    public void incSelectedNum()
    {
        if (selectedBtnNum < toggleButtons.Length - 1)
        {
            selectedBtnNum++;
        }

        selectedBtnOn();
    }

    public void decSelectedNum()
    {
        if (selectedBtnNum > 0)
        {
            selectedBtnNum--;
        }
        selectedBtnOn();
    }
}
