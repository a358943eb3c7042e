/*
 * Unit tests for the game's data and helper code: localized strings, levels read by XMLReader,
 * moves in a maze, the record store in DBManager, how Game keeps one record per level,
 * ScreenManager's metrics and the lines the analytics helper writes. The classes keep static
 * fields such as Settings.s_level, Game.records and LevelManager.levelNum, so most tests begin
 * with Play.resetStatics() or Play.start(), and console output is checked through Play.printed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DataTests
{
    [Fact]
    public void stringsFollowTheSystemLanguage()
    {
        // setStrings is called after each change of systemLanguage because the strings are fixed
        // by that call; ending on English matters because both are static and the level tests
        // expect English texts.
        Application.systemLanguage = SystemLanguage.Russian;
        Settings.setStrings();
        Assert.Equal("Уровень", Settings.s_level);
        Assert.Equal("НАЖМИТЕ ДЛЯ ПРОДОЛЖЕНИЯ", Settings.s_touch);
        Application.systemLanguage = SystemLanguage.English;
        Settings.setStrings();
        Assert.Equal("Level", Settings.s_level);
        Assert.Equal("No", Settings.s_cancel);
    }

    [Fact]
    public void levelsXmlGivesSevenLevelsOfEachTypeAndDoorsWithKeysInTheFirst()
    {
        Play.resetStatics();
        XMLReader reader = new XMLReader();
        reader.readXml("levels.xml");
        MazeLevels mazes = new MazeLevels();
        for (int type = 0; type < 4; type++)
        {
            List<Level> levels = reader.levelList[type];
            Assert.Equal(7, levels.Count);
            Assert.Equal((Level.LevelType)type, levels[0].levelType);
            Assert.Equal(3, levels[0].doors.Count);
            Assert.Equal(3, levels[0].items.Count(i => i.itemType != Item.ItemType.coin));
            // The best times must equal, level by level, those of the levels MazeLevels builds, so
            // the file and that class change together.
            Assert.Equal(mazes.levelList[type].Select(l => l.bestTime), levels.Select(l => l.bestTime));
        }
    }

    [Fact]
    public void aBadWallOrDoorEntryIsSkippedAndAMalformedOneEndsItsList()
    {
        Play.resetStatics();
        // The file goes into the assets folder beside the program, where readXml("bad.xml") finds
        // it. Walls: 1,1,2,1 closes the gate right of room 0,0; 1,1,3,1 joins rooms two apart and
        // is skipped; x cannot be read, so 2,2,2,3 is never applied and room 1,1 keeps its gate
        // down. Doors2 likewise leaves only 1,2,1,3. Type ice lands in list 2.
        File.WriteAllText(Path.Combine(Application.dataPath, "assets", "bad.xml"), "<levels><level><type>ice</type><width>3</width><height>3</height>"
            + "<player>1,1</player><playerDirection>down</playerDirection><exit>3,3</exit><bestTime>9</bestTime>"
            + "<walls>1,1,2,1;1,1,3,1;x;2,2,2,3</walls><doors2>1,2,1,3;1,2,3,3;y;2,1,3,1</doors2></level></levels>");
        XMLReader reader = new XMLReader();
        reader.readXml("bad.xml");
        Level level = reader.levelList[2].Single();
        Assert.False(level.rooms[0, 0].gateRight);
        Assert.True(level.rooms[1, 1].gateDown);
        Assert.Equal(Door.DoorType.door2, level.doors.Single().doorType);
        Assert.Equal(3, level.endX);
    }

    [Fact]
    public void moveStopsAtWallsAndTheMazeEdge()
    {
        // The expected coordinates depend on the walls and start cell of the first level
        // MazeLevels builds.
        Level level = new MazeLevels().levelList[0][0];
        level.gotoBegin();
        level.moveUp();
        Assert.Equal(2, level.curY);
        level.moveLeft();
        Assert.Equal(1, level.curX);
        level.moveRight();
        level.moveDown();
        Assert.Equal(new[] { 2, 3 }, new[] { level.curX, level.curY });
    }

    [Fact]
    public void recordsAreInsertedOnceUpdatedAndReturnedByType()
    {
        Play.resetStatics();
        // Arguments are level, type, time and stars; returnData gives one list per type, type 1 at
        // index 0, of rows level, time, stars. The second insert for level 1 of type 2 is ignored,
        // keeping 30 and 1 star, while updateRecord turns level 2's 25 and 2 stars into 15 and 3.
        DBManager db = new DBManager { DebugMode = true };
        db.insertRecord(1, 2, 30, 1);
        db.insertRecord(1, 2, 20, 3);
        db.insertRecord(2, 2, 25, 2);
        db.updateRecord(2, 2, 15, 3);
        db.insertRecord(1, 4, 40, 2);
        List<int[]>[] data = db.returnData();
        Assert.Empty(data[0]);
        Assert.Equal(new[] { new[] { 1, 30, 1 }, new[] { 2, 15, 3 } }, data[1]);
        Assert.Equal(new[] { 1, 40, 2 }, data[3].Single());
        db.printAllData();
        Assert.Contains("3 1 4", Play.printed);
    }

    [Fact]
    public void aNewRecordIsAddedAnOldOneOnlyImprovedAndTheNextLevelOpened()
    {
        Play.start();
        LevelManager.levelNum = 1;
        // The first record, 20 with 2 stars, opens level 2 of the first type; 10 with 3 stars
        // replaces it, and the worse 30 with 1 star leaves it, in Game.records and in the database
        // alike.
        Game.addNewRecord(1, 20, 2);
        Assert.Equal(2, Game.maxLevel[0]);
        Game.addNewRecord(1, 10, 3);
        Game.addNewRecord(1, 30, 1);
        Assert.Equal(3, Game.records[0].Single().stars);
        Assert.Equal(new[] { 1, 10, 3 }, new DBManager().returnData()[0].Single());
    }

    [Fact]
    public void screenMetricsFollowTheScreenHeightAndHelpersSizeElements()
    {
        // The values asserted after the height returns to 720 are those of a 600-pixel screen, so
        // init fixes them when called; the reset keeps the shared Screen.height for other tests.
        Screen.height = 600;
        ScreenManager.init();
        Screen.height = 720;
        Assert.Equal(new[] { 109, 60, 24, 90, 60, 40, 100 }, new[] { ScreenManager.elemWidth, ScreenManager.elemHeight1, ScreenManager.btnMargin,
            ScreenManager.fontSize1, ScreenManager.fontSize2, ScreenManager.fontSize3, ScreenManager.timeOffsetX });
        Button button = new GameObject("button", typeof(RectTransform), typeof(Button)).GetComponent<Button>();
        RectTransform rect = button.GetComponent<RectTransform>();
        ScreenManager.setDimension(rect, 40, 30);
        // setWidth changes only the width, so the height 30 from setDimension stays; the one-size
        // overload then makes the rect square.
        ScreenManager.setWidth(rect, 50);
        Assert.Equal(new[] { 50f, 30f }, new[] { rect.rect.width, rect.rect.height });
        ScreenManager.setDimension(button, 20);
        Assert.Equal(new[] { 20f, 20f }, new[] { rect.rect.width, rect.rect.height });
        ScreenManager.pickOffset(button, 5, -5);
        Assert.Equal(new[] { 5f, -5f }, new[] { rect.localPosition.x, rect.localPosition.y });
    }

    [Fact]
    public void everyAnalyticsCallReachesTheAnalyticsPlugin()
    {
        Play.resetStatics();
        GameObject o = new GameObject("Analytics", typeof(GoogleAnalyticsHelper), typeof(GoogleAnalyticsV4));
        GoogleAnalyticsHelper helper = o.GetComponent<GoogleAnalyticsHelper>();
        helper.setAdClickEvent();
        // With no GoogleAnalyticsV4 assigned the helper writes nothing.
        Assert.Equal("", Play.printed);
        helper.googleAnalytics = o.GetComponent<GoogleAnalyticsV4>();
        helper.analyticsScreen("Menu");
        helper.setLevelTimer("ice", 3);
        helper.setLevelCompleteEvent("ice", 3, 42, false);
        helper.setAdClickEvent();
        helper.setRatePanelEvent();
        helper.showRateWindowEvent();
        helper.gaStartSession();
        helper.gaStopSession();
        // Eight calls give eight lines in this order; the 42 and false passed to
        // setLevelCompleteEvent appear as a LevelFail event with t=42s.
        Assert.Equal(new[] {
            "analytics screen: Menu",
            "analytics timing: LevelCompleteTime / 50 / Level 3 ice complete",
            "analytics event: LevelFail / Level3iceFail / Level3iceFail t=42s",
            "analytics event: AdClick / AdFullClick / ",
            "analytics event: WindowClick / RateWindowClick / ",
            "analytics event: WindowShow / RateWindowShow / ",
            "analytics session start",
            "analytics session stop" }, Play.printed.TrimEnd().Split('\n'));
    }
}
