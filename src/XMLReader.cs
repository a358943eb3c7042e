/*
 * Loads level definitions from an XML asset into four lists by level type. readXml copies the file
 * out of the Android package into persistent storage and parses it. loadLevels then builds one
 * Level per level element through createNewLevel. The helpers read child tags of the shared
 * levelNode field and write into the shared level field. Most helpers swallow errors: a missing
 * tag becomes -1 or an empty string, and bad entries are skipped, so a malformed level still
 * yields a partly filled Level.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class XMLReader {

    private XmlDocument xd;
    private XmlNode levelNode;
    private Level level;

    /// <summary>
    /// Index 0 holds brick levels, 1 grass, 2 ice and 3 desert.
    /// </summary>
    public List<Level>[] levelList { get; private set; }

    public void readXml(String xmlFile)
    {
        #region For Android
        string filepath = Application.persistentDataPath + "/" + xmlFile;
        // The jar:file URL reads inside the APK; the empty loop blocks the calling thread until
        // the download finishes.
        WWW www = new WWW("jar:file://" + Application.dataPath + "!/assets/" + xmlFile);
        while (!www.isDone) { }

        // Writes the bytes to a plain file path that XmlTextReader can open.
        System.IO.File.WriteAllBytes(filepath, www.bytes);

        XmlTextReader xmlReader = new XmlTextReader(filepath);
        // A null resolver means no external DTDs or entities are fetched while parsing.
        xmlReader.XmlResolver = null;
        #endregion

        xd = new XmlDocument();
        xd.XmlResolver = null;
        xd.Load(xmlReader);
        xmlReader.Close();
        // All four lists must exist before loadLevels adds to them.
        levelList = new List<Level>[4];
        for (int i = 0; i < levelList.Length; i++)
        {
            levelList[i] = new List<Level>();
        }
        loadLevels(); 
    }

    private void loadLevels()
    {
        // The count is of all child nodes of the root levels element, while getLevelNode indexes
        // level elements anywhere in the document. The two agree only when levels holds only level
        // children.
        int levelCount = getLevelCount();
        for (int i = 0; i < levelCount; i++)
        {
            // Stored in the field because getIntTag and getStringTag read it; it must be set
            // before createNewLevel.
            levelNode = getLevelNode(i);
            createNewLevel(levelNode);
            // A level matches at most one list; if its type string was not recognised, it is added
            // to none.
            if (level.levelType == Level.LevelType.brick)
                levelList[0].Add(level);
            if (level.levelType == Level.LevelType.grass)
                levelList[1].Add(level);
            if (level.levelType == Level.LevelType.ice)
                levelList[2].Add(level);
            if (level.levelType == Level.LevelType.desert)
                levelList[3].Add(level);
        }
    }

    /// <summary>
    /// The Level must be constructed first, since every later setter writes into the level field.
    /// Missing width or height reach the constructor as -1.
    /// </summary>
    private void createNewLevel(XmlNode levelNode)
    {
        int width = getIntTag("width");
        int height = getIntTag("height");
        level = new Level(width, height);

        //set level Type
        String stringLevelType = getStringTag("type");
        setLevelType(stringLevelType);

        //set assoc player
        String coordPlayer = getStringTag("player");
        String directionPlayer = getStringTag("playerDirection");
        setPlayer(coordPlayer, directionPlayer);

        //set assoc exit
        String coordExit = getStringTag("exit");
        setExit(coordExit);

        //set best time
        int bestTime = getIntTag("bestTime");
        level.setBestTime(bestTime);
        
        //sets assoc walls
        String walls = getStringTag("walls");
        setWalls(walls);
        
        //sets assoc doors
        String doors1 = getStringTag("doors1");
        setDoors(doors1, Door.DoorType.door1);
        String doors2 = getStringTag("doors2");
        setDoors(doors2, Door.DoorType.door2);
        String doors3 = getStringTag("doors3");
        setDoors(doors3, Door.DoorType.door3);

        //sets associated environment
        String coins = getStringTag("coins");
        setElements(coins, Item.ItemType.coin);
        String keys1 = getStringTag("keys1");
        setElements(keys1, Item.ItemType.key1);
        String keys2 = getStringTag("keys2");
        setElements(keys2, Item.ItemType.key2);
        String keys3 = getStringTag("keys3");
        setElements(keys3, Item.ItemType.key3);
    }

    private void setLevelType(String levelType)
    {
        // An unknown type string leaves the level's type unchanged.
        switch (levelType)
        {
            case "brick": level.setLevelType(Level.LevelType.brick);
                break;
            case "grass": level.setLevelType(Level.LevelType.grass);
                break;
            case "ice": level.setLevelType(Level.LevelType.ice);
                break;
            case "desert": level.setLevelType(Level.LevelType.desert);
                break;
            default: break;
        }
    }

    private XmlNode getLevelNode(int level_num)
    {
        try
        {
            // An index past the last level element yields null. The tag readers then throw on the
            // null node and return their defaults.
            return xd.GetElementsByTagName("level")[level_num];
        }
        catch (Exception e)
        {
            return null;
        }
    }

    private int getIntTag(String tag)
    {
        try
        {
            // The relative path matches a direct child of levelNode. A missing tag or non-numeric
            // text ends in the catch and returns -1.
            XmlNode pNode = levelNode.SelectSingleNode(tag);
            return Int32.Parse(pNode.InnerText);
        }
        catch (Exception e)
        {
            return -1;
        }
    }

    private String getStringTag(String tag)
    {
        try
        {
            // A missing tag returns an empty string, which the set helpers treat as nothing to
            // add.
            XmlNode pNode = levelNode.SelectSingleNode(tag);
            return pNode.InnerText;
        }
        catch (Exception e)
        {
            return String.Empty;
        }
    }

    private void setWalls(String walls)
    {
        if (walls.Equals(String.Empty))
            return;

        // Walls are separated by ';' and coordinates by ','. So \"0,0,3,0;3,0,3,2\" adds two
        // walls.
        String[] wallElements = walls.Split(new Char[] { ';' });
        //args of wall in format ["startX","startY","endX","endY"]
        try
        {
            // One bad or short entry, including the empty one after a trailing ';', ends the loop.
            // Walls added before it remain.
            foreach (String wallElement in wallElements)
            {
                String[] coordsWall = wallElement.Split(new Char[] { ',' });
                int startX = Int32.Parse(coordsWall[0]);
                int startY = Int32.Parse(coordsWall[1]);
                int endX = Int32.Parse(coordsWall[2]);
                int endY = Int32.Parse(coordsWall[3]);
                level.addWall(startX, startY, endX, endY);
            }
        }
        catch (Exception e)
        {
        }
    }

    //add doors in room
    private void setDoors(String doors, Door.DoorType doorType)
    {
        if (doors.Equals(String.Empty))
            return;

        // Same format as walls; every door in the string gets the given doorType.
        String[] doorElements = doors.Split(new Char[] { ';' });
        //args of door in format ["startX","startY","endX","endY"]
        try
        {
            foreach (String doorElement in doorElements)
            {
                String[] coordsWall = doorElement.Split(new Char[] { ',' });
                int startX = Int32.Parse(coordsWall[0]);
                int startY = Int32.Parse(coordsWall[1]);
                int endX = Int32.Parse(coordsWall[2]);
                int endY = Int32.Parse(coordsWall[3]);
                level.addDoor(startX, startY, endX, endY, doorType);
            }
        }
        catch (Exception e)
        {
        }
    }

    private void setElements(String elements, Item.ItemType itemType)
    {
        if (elements.Equals(String.Empty))
            return;

        // Packs \"x,y;x,y\" pairs into a count-by-2 array, so \"1,2;4,5\" gives {{1,2},{4,5}}.
        // There is no catch here, so a parse error propagates out of readXml.
        String[] elementsText = elements.Split(new Char[] { ';' });
        int count = elementsText.Length;
        int[,] coords = new int[count, 2];
        for (int i = 0; i < count; i++)
        {
            String[] stringCoords = elementsText[i].Split(new Char[] { ',' });
            int x = Int32.Parse(stringCoords[0]);
            int y = Int32.Parse(stringCoords[1]);
            coords[i, 0] = x;
            coords[i, 1] = y;
        }
        if (itemType == Item.ItemType.coin)
            level.addCoins(coords);
        else
            level.addKeys(coords, itemType);
    }

    private void setExit(String coord)
    {
        // If either coordinate fails to parse, the end coordinate is not set.
        String[] stringCoords = coord.Split(new Char[] { ',' });
        int x, y;
        try
        {
            x = Int32.Parse(stringCoords[0]);
            y = Int32.Parse(stringCoords[1]);
        }
        catch (Exception e)
        {
            return;
        }
        level.setEndCoord(x, y);
    }

    private void setPlayer(String coord, String direction)
    {
        String[] stringCoords = coord.Split(new Char[] { ',' });
        int x, y;
        try
        {
            x = Int32.Parse(stringCoords[0]);
            y = Int32.Parse(stringCoords[1]);
        }
        catch (Exception e)
        {
            return;
        }
        // Bad coordinates skip both direction and start. An unknown direction still sets the start
        // coordinate.
        switch (direction)
        {
            case "up": level.setDirect(Level.playerDirect.up);
                break;
            case "down": level.setDirect(Level.playerDirect.down);
                break;
            case "left": level.setDirect(Level.playerDirect.left);
                break;
            case "right": level.setDirect(Level.playerDirect.right);
                break;
            default: break;
        }
        level.setBeginCoord(x, y);
    }

    public int getLevelCount()
    {
        // Requires readXml to have run and the root element to be named levels.
        return xd.SelectSingleNode("levels").ChildNodes.Count;
    }
}
