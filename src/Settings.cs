/*
 * Holds the game's global settings and the interface text shown to the player. setStrings copies
 * one column of the Strings tables into the public s_ fields: column 1 when the device language is
 * Russian, column 0 otherwise. It must run before any s_ field is read, because those fields start
 * out null.
 */
using UnityEngine;

public class Settings {
    /// <summary>
    /// The four entries start out null and must be assigned before they are read.
    /// </summary>
    public static LevelTypeColors[] levelTypeColors = new LevelTypeColors[4];
    public static bool ratePanelShow = false;
    public static bool audioOn = true;

    // string in languages
    public static string s_level;
    public static string s_touch;
    public static string s_rate1;
    public static string s_rate2;
    public static string s_enjoy1;
    public static string s_cancel;
    public static void setStrings () {
        if (Application.systemLanguage == SystemLanguage.Russian) {
            s_level = Strings.s_level [1];
            // The touch prompt and the rating message are upper-cased here, so the tables keep
            // them in normal case.
            s_touch = Strings.s_touch [1].ToUpper ();
            s_rate1 = Strings.s_rate1 [1];
            s_rate2 = Strings.s_rate2 [1];
            s_enjoy1 = Strings.s_enjoy1 [1].ToUpper ();
            s_cancel = Strings.s_cancel [1];
        } else {
            s_level = Strings.s_level [0];
            s_touch = Strings.s_touch [0].ToUpper ();
            s_rate1 = Strings.s_rate1 [0];
            s_rate2 = Strings.s_rate2 [0];
            s_enjoy1 = Strings.s_enjoy1 [0].ToUpper ();
            s_cancel = Strings.s_cancel [0];
        }
    }
}

public class LevelTypeColors {
    public LevelTypeColors(Color borderColor, Color bgColor) {
        this.borderColor = borderColor;
        this.bgColor = bgColor;
    }

    public Color borderColor { get; private set; }
    public Color bgColor { get; private set; }
}

internal class Strings {
    /// <summary>
    /// Index 0 is English and index 1 is Russian, so every array needs both entries.
    /// </summary>
    public static string[] s_level = { "Level", "Уровень" };
    public static string[] s_touch = { "Touch screen to continue", "Нажмите для продолжения" };
    public static string[] s_rate1 = { "Have fun?", "Оценить" };
    public static string[] s_rate2 = { "Yes", "Да" };
    public static string[] s_enjoy1 = {
        "If you enjoyed playing,\n please rate us!\nThank you for your support.",
        "Если вам понравилась игра,\n пожалуйста оцените нас.\nСпасибо за вашу поддержку."
    };
    public static string[] s_cancel = { "No", "Нет" };
}
