/*
 * Drives the game through Program for the tests. Each start first puts the engine and game statics
 * back to fresh-start values, points persistentDataPath at a temporary folder and redirects
 * console output into a StringWriter that printed reads. run splits a comma-separated command
 * string and sends each part in turn. Because all of this state is static and shared, test
 * parallelization is turned off for the assembly.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game through the example host on a data folder of its own, and plays commands.</summary>
static class Play
{
    /// <summary>
    /// Uses the comma-separated form that run expects.
    /// </summary>
    public const string quickFinish = "click Close, key W 4, key D 1, key W 2";
    /// <summary>
    /// Changed only when newData is true, so a start with newData false reuses the previous folder
    /// and its saved files.
    /// </summary>
    public static string data;
    /// <summary>
    /// A new writer is made on every reset, so printed covers only output since the last start.
    /// </summary>
    private static StringWriter console;

    public static string printed { get { return console.ToString(); } }

    public static void start(bool newData = true)
    {
        // Statics must be reset before Program.start so that start reads the new folder and the
        // default values.
        resetStatics(newData);
        Program.start();
    }

    /// <summary>The game's static state as at a fresh start, on a new data folder or the last one.</summary>
    public static void resetStatics(bool newData = true)
    {
        SceneManager.unload();
        if (newData)
            data = Directory.CreateTempSubdirectory().FullName;
        Application.persistentDataPath = data;
        Application.quitting = false;
        Application.systemLanguage = SystemLanguage.English;
        Game.startGame = false;
        LevelManager.levelNum = 1;
        LevelManager.levelType = 1;
        Settings.ratePanelShow = false;
        Settings.audioOn = true;
        MyTimer.firstReady = true;
        MyTimer.delay = 0;
        PanelRateHelper.enableAd = true;
        Time.timeScale = 1;
        // Clearing held keys keeps presses from carrying over between tests.
        Input.keysHeld.Clear();
        console = new StringWriter();
        System.Console.SetOut(console);
    }

    public static void run(string commands)
    {
        // Each part is trimmed, so "click Next, click Next" sends two commands. Results from
        // command are discarded, so a test that needs one calls Program.command directly.
        foreach (string command in commands.Split(','))
            Program.command(command.Trim());
    }

    public static T find<T>(string name)
    {
        // Finds the object by its scene name, then returns its component of type T.
        return GameObject.Find(name).GetComponent<T>();
    }

    public static string text(string name)
    {
        return find<Text>(name).text;
    }

    public static Transform player { get { return GameObject.Find("Player1").transform; } }
}
