/*
 * Menu tests each begin with Play.start, which gives them fresh game statics and a new data
 * folder. They then send text commands and check the rendered screen, scene objects, static fields
 * and captured console output. The audio test restarts with newData false, so a setting saved
 * during the first run can be read back from the same folder.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void menuStartCopiesTheDataAndOpensOnlyTheFirstLevel()
    {
        // Because the data folder is new, the files checked below can only have been written by
        // this start.
        Play.start();
        string screen = Program.show();
        Assert.Contains("[Level1] 1 \n", screen);
        Assert.Contains("[Level2] locked", screen);
        Assert.Contains("[Back] locked", screen);
        // Play.data is the folder that resetStatics assigned to Application.persistentDataPath, so
        // start must copy both files there.
        Assert.True(File.Exists(Path.Combine(Play.data, "MazeWorld3d.db")));
        Assert.True(File.Exists(Path.Combine(Play.data, "levels.xml")));
        Assert.Equal(7, Game.levelList[3].Count);
    }

    [Fact]
    public void nextAndBackChooseTheLevelTypeAndItsRadioButton()
    {
        Play.start();
        // A single Next moves the level type from 1 to 2, which swaps the Brick object for Grass
        // and moves the radio selection.
        Play.run("click Next");
        Assert.Equal(2, LevelManager.levelType);
        Assert.Null(GameObject.Find("Brick"));
        Assert.NotNull(GameObject.Find("Grass"));
        Assert.True(Play.find<Toggle>("Radio2").isOn);
        Assert.False(Play.find<Toggle>("Radio1").isOn);
        // Traced: the type goes 1 to 2, and these two clicks take it to 3 and then 4, where Next
        // stops being interactable. The three Backs then return it to 1, where Back is disabled.
        Play.run("click Next, click Next");
        Assert.False(Play.find<Button>("Next").IsInteractable());
        Play.run("click Back, click Back, click Back");
        Assert.Equal(1, LevelManager.levelType);
        Assert.False(Play.find<Button>("Back").IsInteractable());
        Assert.True(Play.find<Toggle>("Radio1").isOn);
        // Calling setLevelType directly skips the buttons, and Info shows the new type as text.
        Object.FindObjectOfType<CanvasMenuManager>().setLevelType(3);
        Assert.Equal(3, LevelManager.levelType);
        Assert.Equal("3", Play.text("Info"));
    }

    [Fact]
    public void aLevelButtonLoadsThatLevelThroughTheLoadingScene()
    {
        Play.start();
        // Next comes first so the level loads with type 2, and the Level1 button sets levelNum to
        // 1.
        Play.run("click Next, click Level1");
        Assert.Contains("loading 50%", Play.printed);
        Assert.Equal(2, UnityEngine.SceneManagement.SceneManager.activeScene);
        Assert.Equal(2, LevelManager.levelType);
        Assert.Equal(1, LevelManager.levelNum);
        Assert.Contains("analytics screen: Level 1 grass", Play.printed);
    }

    [Fact]
    public void escapeQuitsFromTheMenu()
    {
        Play.start();
        // On the menu, Escape makes command return false and sets Application.quitting, which
        // resetStatics clears before every start.
        Assert.False(Program.command("key Escape"));
        Assert.True(Application.quitting);
    }

    [Fact]
    public void theAudioToggleIsSavedOnLeavingTheMenuAndReadAtTheNextStart()
    {
        Play.start();
        Play.run("click Audio");
        Assert.False(Settings.audioOn);
        // Opening Level1 leaves the menu, which saves the audio setting. The keys then play until
        // Keys1 reads 1, and no pick sound is printed because audio is off.
        Play.run("click Level1, click Close, key D 1, key W 3");
        Assert.Equal("1", Play.text("Keys1"));
        Assert.DoesNotContain("sound pick", Play.printed);
        // resetStatics sets audioOn back to true and newData false keeps the same folder, so false
        // here must come from the saved data.
        Play.start(newData: false);
        Assert.False(Settings.audioOn);
        Assert.False(Play.find<Toggle>("Audio").isOn);
    }

    [Fact]
    public void theMenuRateButtonOpensTheStorePage()
    {
        Play.start();
        // Opening the store page only prints a request to the captured console.
        Play.run("click Rate");
        Assert.Contains("open URL http://play.google.com/store/apps/details?id=", Play.printed);
    }
}
