/*
 * Play-through tests of level 1, level 7 and the menu. Most tests start the game with
 * Play.start(), open level 1, drive it with Play.run command lists (click a named button, key or
 * touch with a count, wait) and then check the player's transform, texts of named objects, console
 * lines in Play.printed, saved records and the text from Program.show(). In level 1 the player
 * starts at x −9, z 7 facing +x; key W 1 moves it two units along its facing and key D 1 turns it
 * right by 90 degrees.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    private static void startLevel1()
    {
        Play.start();
        Play.run("click Level1");
    }

    [Fact]
    public void levelStartBuildsTheMazePlacesThePlayerAndPausesUnderTheMap()
    {
        startLevel1();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(-9, Play.player.position.x, 3);
        Assert.Equal(7, Play.player.position.z, 3);
        Assert.Equal(1, Play.player.TransformDirection(Vector3.forward).x, 3);
        Transform maze = GameObject.Find("Maze").transform;
        Assert.Equal(4, maze.Cast<Transform>().Count(t => t.tag == "Coin"));
        Assert.Equal(3, maze.Cast<Transform>().Count(t => t.tag.StartsWith("Door")));
        Assert.Equal(26 * 16, ((Texture2D)Play.find<RawImage>("Map").texture).width);
        Assert.Equal("Level 1", Play.text("LevelTitle"));
        Assert.Equal("0/4", Play.text("Coins"));
        Assert.Equal("00:00", Play.text("Time"));
        Assert.False(Play.find<AdGoogle>("LevelManager").checkInterstitial());
        Assert.Contains("analytics screen: Level 1 brick", Play.printed);
        // Three seconds after Close the level title has alpha 0.
        Play.run("click Close, wait 3");
        Assert.Equal(0, Play.find<Text>("LevelTitle").color.a);
    }

    [Fact]
    public void theMapPanelTakesTheTypeColoursAndCloseStartsTheGame()
    {
        startLevel1();
        Assert.Equal(Settings.levelTypeColors[0].bgColor, Play.find<Image>("MapPanel").color);
        Assert.Equal(Settings.levelTypeColors[0].borderColor, Play.find<Image>("BorderPanel").color);
        Assert.Equal("TOUCH SCREEN TO CONTINUE", Play.text("MapText"));
        // A key held while the map is open leaves the player where it was.
        Play.run("key W 1");
        Assert.Equal(-9, Play.player.position.x, 3);
        Play.run("click Close, wait 2");
        Assert.Null(GameObject.Find("MapPanel"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("00:02", Play.text("Time"));
    }

    [Fact]
    public void keysAndTouchButtonsMoveAndTurnThePlayer()
    {
        startLevel1();
        // Traced: W goes from x −9 to −7; D faces −z; A faces +x again and the touch at 10,10
        // moves on to −5; a touch at x 1000 turns left to +z, and one at x 1200 held for 2 turns
        // right twice, to −z, on a 1280-wide screen.
        Play.run("click Close, key W 1");
        Assert.Equal(-7, Play.player.position.x, 3);
        Play.run("key D 1");
        Assert.Equal(-1, Play.player.TransformDirection(Vector3.forward).z, 3);
        Play.run("key A 1, touch 10 10 1");
        Assert.Equal(-5, Play.player.position.x, 3);
        Play.run("touch 1000 10 1");
        Assert.Equal(1, Play.player.TransformDirection(Vector3.forward).z, 3);
        Play.run("touch 1200 10 2");
        Assert.Equal(-1, Play.player.TransformDirection(Vector3.forward).z, 3);
    }

    [Fact]
    public void walkingOverCoinsAndKeysCountsThem()
    {
        startLevel1();
        // D then W 3, A then W 1 walks onto a key and a coin; the picked coin leaves the Maze, so
        // three remain.
        Play.run("click Close, key D 1, key W 3, key A 1, key W 1");
        Assert.Equal("1", Play.text("Keys1"));
        Assert.Equal("1/4", Play.text("Coins"));
        Assert.Equal(3, GameObject.Find("Maze").transform.Cast<Transform>().Count(t => t.tag == "Coin"));
    }

    [Fact]
    public void aDoorOpensWithItsKeyAndSpendsItButStaysClosedForAnother()
    {
        startLevel1();
        // The route opens a Door1 with its key, spending it, then meets a Door2 that stays closed,
        // so the two sounds come in that order.
        Play.run("click Close, key W 1, key D 1, key W 2, key D 1, key W 1, key A 1, key W 1, key A 1, key W 4");
        Assert.Equal("0", Play.text("Keys1"));
        string sounds = Play.printed;
        Assert.True(sounds.IndexOf("sound door opening") < sounds.IndexOf("sound door closed"));
        Transform maze = GameObject.Find("Maze").transform;
        Assert.True(maze.Cast<Transform>().First(t => t.tag == "Door1").GetComponentInChildren<Animation>().isPlaying);
        Assert.False(maze.Cast<Transform>().First(t => t.tag == "Door2").GetComponentInChildren<Animation>().isPlaying);
    }

    [Fact]
    public void reachingTheExitEndsTheLevelWithItsStarsAndRecord()
    {
        startLevel1();
        Play.run(Play.quickFinish);
        // The win panel reads **- for two of three stars; the record row is level 1, time 6, 2
        // stars, and the menu lists level 2 with its number and no stars.
        Assert.Contains("WinPanel **-", Program.show());
        Assert.True(Play.find<Button>("NextLevel").IsInteractable());
        Assert.Equal(new[] { 1, 6, 2 }, new DBManager().returnData()[0].Single());
        Play.run("click Menu");
        string menu = Program.show();
        Assert.Contains("[Level1] 1 **-", menu);
        Assert.Contains("[Level2] 2 \n", menu);
    }

    [Theory]
    [InlineData("click Close, key D 1, key W 3, key A 1, key W 4, key A 1, key W 1", 3)]
    [InlineData(Play.quickFinish, 2)]
    [InlineData("click Close, wait 10, key W 4, key D 1, key W 2", 2)]
    [InlineData("click Close, wait 20, key W 4, key D 1, key W 2", 1)]
    public void starsGoByTimeAndCoins(string route, int stars)
    {
        startLevel1();
        Play.run(route);
        Assert.Equal(stars, Game.records[0][0].stars);
        // For 2 stars the expected text is "**" padded to "**-". The same short route gives 2
        // stars after waiting 10 and 1 after waiting 20, and the longer first route, which starts
        // like the coin route, gives 3.
        Assert.Contains("WinPanel " + "***".Substring(3 - stars).PadRight(3, '-'), Program.show());
    }

    [Fact]
    public void theWinPanelShowsTheFirstInterstitialThenMovesOnAndShowsTheNextAfterTheDelay()
    {
        startLevel1();
        // The first NextLevel click shows an interstitial instead of leaving, so levelNum stays 1,
        // and the second moves on. A Repeat soon after passes without an ad; once MyTimer.delay is
        // set to minDelay the next Repeat shows one, keeps the win panel and restarts the delay
        // below minDelay, for two ads in all.
        Play.run(Play.quickFinish + ", click NextLevel");
        Assert.Contains("analytics event: AdClick / AdFullClick", Play.printed);
        Assert.Equal(1, LevelManager.levelNum);
        Play.run("click NextLevel");
        Assert.Equal(2, LevelManager.levelNum);
        Assert.Null(GameObject.Find("WinPanel"));
        Assert.Contains("analytics screen: Level 2 brick", Play.printed);
        Play.run("key Escape, click Level1, " + Play.quickFinish + ", click Repeat");
        Assert.Null(GameObject.Find("WinPanel"));
        Play.run(Play.quickFinish);
        MyTimer.delay = MyTimer.minDelay;
        Play.run("click Repeat");
        Assert.NotNull(GameObject.Find("WinPanel"));
        Assert.True(MyTimer.delay < MyTimer.minDelay);
        Assert.Equal(2, Play.printed.Split("interstitial ad shown").Length - 1);
    }

    [Theory]
    [InlineData("RateYes")]
    [InlineData("RateNo")]
    public void theRatePanelShowsOnceFromLevelSeven(string answer)
    {
        Play.resetStatics();
        DBManager db = new DBManager();
        // Six three-star records of type 1 let level 7 open, where the rate panel shows after the
        // exit.
        for (int n = 1; n <= 6; n++)
            db.insertRecord(n, 1, 10, 3);
        Program.start();
        Play.run("click Level7, click Close, key W 6, key D 1, key W 3");
        Assert.Equal("Have fun?", Play.text("RateTitle"));
        Assert.Contains("analytics event: WindowShow / RateWindowShow", Play.printed);
        Play.run("click " + answer);
        Assert.Null(GameObject.Find("RatePanel"));
        Assert.Equal(answer == "RateYes", Play.printed.Contains("open URL http://play.google.com/store/apps/details?id=com.example.maze3d"));
        Assert.Equal(answer == "RateNo", PanelRateHelper.enableAd);
        // With firstReady false and delay at minDelay an ad is due, so the win panel stays after
        // Repeat only when RateNo turned ads on.
        MyTimer.firstReady = false;
        MyTimer.delay = MyTimer.minDelay;
        Play.run("click Repeat");
        Assert.Equal(answer == "RateYes", GameObject.Find("WinPanel") == null);
        // Restarting with newData: false keeps the saved flag, so level 7 has no rate panel the
        // second time.
        Play.start(newData: false);
        Assert.True(Settings.ratePanelShow);
        Play.run("click Level7");
        Assert.Null(Play.find<LevelManager>("LevelManager").ratePanel);
    }

    [Fact]
    public void escapeInALevelGoesBackToTheMenu()
    {
        startLevel1();
        Play.run("key Escape");
        Assert.Equal(0, UnityEngine.SceneManagement.SceneManager.activeScene);
        Assert.Contains("analytics event: LevelFail / Level1brickFail", Play.printed);
    }

    [Fact]
    public void theClockShowsMinutesAndSeconds()
    {
        startLevel1();
        Play.run("click Close, wait 65");
        Assert.Equal("01:05", Play.text("Time"));
    }

    [Fact]
    public void theMinimapFollowsThePlayerAndTheFpsLabelShowsTheFrameRate()
    {
        startLevel1();
        Play.run("click Close, key W 1");
        Transform minimap = GameObject.Find("Minimap").transform;
        Assert.Equal(new[] { Play.player.position.x, 10, Play.player.position.z }, new[] { minimap.position.x, minimap.position.y, minimap.position.z });
        // GUI.labels is cleared in each frame before OnGUI, so the test sees only the labels of
        // the last frame run.
        Assert.Contains("fps 20", UnityEngine.GUI.labels);
    }

    [Fact]
    public void theTouchTestOverlayShowsWhichButtonsAreTouched()
    {
        startLevel1();
        // Setting touches and calling SceneManager.frame directly gives exactly one frame with the
        // touch; x 1200 is the right-turn button, and only TouchText3 marks it.
        Input.touches = new[] { new Touch { position = new Vector2(1200, 10) } };
        UnityEngine.SceneManagement.SceneManager.frame(Program.frameLength);
        Input.touches = new Touch[0];
        Assert.Equal(new[] { "None!", "None!", "Touch!" }, new[] { "TouchText1", "TouchText2", "TouchText3" }.Select(n => Play.find<GUIText>(n).text));
        UnityEngine.SceneManagement.SceneManager.frame(Program.frameLength);
        Assert.Equal("None", Play.find<GUIText>("TouchText1").text);
        Assert.Equal("LandscapeLeft - 1280:720", Play.find<GUIText>("TouchText4").text);
    }

    [Fact]
    public void theMapGridMarksWallsOpenGatesAndEachDoorKind()
    {
        startLevel1();
        int[,] grid = Play.find<MazeGenerateTexture>("Map").grid;
        // The cells hold five distinct values for the kinds in the test's name; their positions
        // follow level 1's layout.
        Assert.Equal(2, grid[20, 22]);
        Assert.Equal(1, grid[5, 22]);
        Assert.Equal(3, grid[10, 2]);
        Assert.Equal(4, grid[20, 2]);
        Assert.Equal(5, grid[22, 5]);
    }
}
