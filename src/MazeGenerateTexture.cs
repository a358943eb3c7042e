/*
 * Draws a top-down map of a Level into a texture shown on this object's RawImage. initLevel builds
 * a code grid of size × 5 + 1 cells per axis, where each room spans 5 cells including a shared
 * boundary line. It then lists icons for keys, coins, the exit and the start, paints 16-pixel
 * tiles and icons, and resizes the panel to the maze's aspect ratio. Grid and texture rows run
 * bottom-up, so level row 1 ends up at the top.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MazeGenerateTexture : MonoBehaviour {

    private Level level;
    private int terranType;

    /// <summary>
    /// Cell codes are 1 open, 2 wall, and 3 to 5 a door of type door1 to door3.
    /// </summary>
    public int[,] grid { get; private set; }

    private int maxX, maxY;

    public Texture2D mapTexture;
    public Texture2D[] terranTop;

    public List<ItemElement> listObjects { get; private set; }

    void Start () {
	    
	}

    /// <summary>
    /// terranType is 1-based here, unlike in MazeGenerate.
    /// </summary>
    public void initLevel(Level level, int terranType)
    {
        this.level = level;
        this.terranType = terranType;
        FindObjectOfType<PanelMapHelper>().setPanelColor(terranType);
        // A 4 × 3 level gives a 21 × 16 grid.
        maxX = level.sizeX * 5 + 1;
        maxY = level.sizeY * 5 + 1;
        grid = new int[maxX, maxY];
        setGrid();
        setObjects();
        generate();
    }
	
    void setGrid()
    {
        // The loops run 1-based and write grid[x - 1, y - 1]; the outer frame is always wall.
        for (int x = 1; x <= maxX; x++)
            for (int y = 1; y <= maxY; y++)
            {
                if (x == 1 || y == maxY || y == 1 || x == maxX)
                {
                    grid[x - 1, y - 1] = 2;
                    continue;
                }

                // A line intersection stays open only when all four gates around it are open. With
                // sizeY 4, x 6 and y 6 give curX 1 and curY 3, which is the corner between rooms
                // (1, 3) and (2, 4).
                if (x % 5 == 1 && y % 5 == 1)
                {
                    int curX = x / 5;
                    int curY = level.sizeY - y / 5;
                    if (level.rooms[curX - 1, curY - 1].gateRight && level.rooms[curX - 1, curY - 1].gateDown
                        && level.rooms[curX, curY].gateUp && level.rooms[curX, curY].gateLeft)
                    {
                        grid[x - 1, y - 1] = 1;
                    }
                    else
                    {
                        grid[x - 1, y - 1] = 2;
                    }
                    continue;
                }

                // Vertical boundary cells take the right gate of room column x / 5; sizeY - (y -
                // 1) / 5 counts rows from the bottom, so y 2 to 5 belong to row sizeY.
                if (x % 5 == 1 && y % 5 != 1 && x > 1)
                {
                    int curX = x / 5;
                    int curY = level.sizeY - (y - 1) / 5;
                    if (curX < maxX)
                    {
                        if (level.rooms[curX - 1, curY - 1].gateRight)
                        {
                            grid[x - 1, y - 1] = 1;
                        }
                        else
                        {
                            grid[x - 1, y - 1] = 2;
                        }
                    }
                    continue;
                }
                // Horizontal boundary cells take the down gate of the room above the line.
                if (x % 5 != 1 && y % 5 == 1 && y > 1)
                {
                    int curX = (x - 1) / 5 + 1;
                    int curY = level.sizeY - y / 5;
                    if (curY < maxY)
                    {
                        if (level.rooms[curX - 1, curY - 1].gateDown)
                        {
                            grid[x - 1, y - 1] = 1;
                        }
                        else
                        {
                            grid[x - 1, y - 1] = 2;
                        }
                    }
                    continue;
                }
                // Room interiors, 4 × 4 cells each, stay open.
                grid[x - 1, y - 1] = 1;
            }

        foreach (Door door in level.doors)
        {
            int elementType = 3;
            switch (door.doorType)
            {
                case Door.DoorType.door1: 
                    elementType = 3;
                     break;
                case Door.DoorType.door2: 
                    elementType = 4;
                     break;
                case Door.DoorType.door3: 
                    elementType = 5;
                     break;
            }
            // (y1 + y2 - 1) / 2 equals the smaller y of two neighbours, so their order does not
            // matter. With sizeY 4, y1 2 and y2 3 give y = 2 and row index 10, which is the line
            // between rows 2 and 3; the four cells from (x1 - 1) × 5 + 1 cover the room's inner
            // width.
            if (door.x1 == door.x2)
            {
                int y = (level.sizeY - (door.y1 + door.y2 - 1)/2);
                int y2 = (y - 1) * 5 + 5;
                int x2 = (door.x1 - 1) * 5 + 1;
                for (int i = x2; i <= x2 + 3; i++)
                    grid[i, y2] = elementType;
            }
            if (door.y1 == door.y2)
            {
                // The smaller column x gives index x × 5, the line to the right of that room; the
                // four cells from (sizeY - y1) × 5 + 1 span the room's inner height.
                int x = (door.x1 + door.x2 - 1) / 2;
                int x2 = (x-1)*5 + 5;
                int y2 = (level.sizeY - door.y1) * 5 + 1;
                for (int i = y2; i <= y2 + 3; i++)
                    grid[x2, i] = elementType;
            }
        }
    }

    void setObjects()
    {
        listObjects = new List<ItemElement>();        
        // Rows are flipped to count from the bottom as sizeY + 1 - y; icon codes are 1 to 3 for
        // keys, 4 for a coin, 5 for the exit and 6 for the start.
        int endYInvert = level.sizeY + 1;
        foreach (Item it in level.items)
        {
            if(it.itemType == Item.ItemType.key1)
                listObjects.Add(new ItemElement(1, it.x, endYInvert - it.y));
            if (it.itemType == Item.ItemType.key2)
                listObjects.Add(new ItemElement(2, it.x, endYInvert - it.y));
            if (it.itemType == Item.ItemType.key3)
                listObjects.Add(new ItemElement(3, it.x, endYInvert - it.y));
            if (it.itemType == Item.ItemType.coin)
                listObjects.Add(new ItemElement(4, it.x, endYInvert - it.y));
        }
        listObjects.Add(new ItemElement(5, level.endX, endYInvert - level.endY));
        listObjects.Add(new ItemElement(6, level.beginX, endYInvert - level.beginY));
    }

    void generate()
    {
        // Each grid cell becomes 16 × 16 pixels; the wall tile comes from mip level 3 of the
        // terrain texture, and the icons come from fixed regions of mapTexture.
        Texture2D t2D = new Texture2D(maxX * 16, maxY * 16, TextureFormat.RGB24, true);
        Color[] terranDefColor = terranTop[terranType - 1].GetPixels(0, 0, 16, 16, 3);
        Color[] colorKey1 = mapTexture.GetPixels(25, 9, 16, 16, 1);
        Color[] colorKey2 = mapTexture.GetPixels(41, 9, 16, 16, 1);
        Color[] colorKey3 = mapTexture.GetPixels(57, 9, 16, 16, 1);
        Color[] objKey1 = mapTexture.GetPixels(0, 50, 50, 50);
        Color[] objKey2 = mapTexture.GetPixels(50, 50, 50, 50);
        Color[] objKey3 = mapTexture.GetPixels(100, 50, 50, 50);
        Color[] objCoin = mapTexture.GetPixels(0, 0, 50, 50);
        Color[] objFinish = mapTexture.GetPixels(250, 36, 64, 64);
        Color[] objCurrent = getPlayerColors();
        for (int x = 0; x < maxX; x++)
            for (int y = 0; y < maxY; y++)
            {
                // Cells coded 1 get no pixels here.
                if (grid[x, y] == 2)
                    t2D.SetPixels(x * 16, y * 16, 16, 16, terranDefColor);
                if (grid[x, y] == 3)
                    t2D.SetPixels(x * 16, y * 16, 16, 16, colorKey1);
                if (grid[x, y] == 4)
                    t2D.SetPixels(x * 16, y * 16, 16, 16, colorKey2);
                if (grid[x, y] == 5)
                    t2D.SetPixels(x * 16, y * 16, 16, 16, colorKey3);
            }

        Color[] obj = new Color[0];
        // Icons are drawn after the tiles so they cover them. A room is 80 pixels wide and its
        // open inside starts 16 pixels in and is 64 wide, so a 50-pixel icon at +23 is centred and
        // the 64-pixel exit at +16 fills it.
        foreach (ItemElement item in listObjects)
        {
            if (item.type == 1) obj = objKey1;
            if (item.type == 2) obj = objKey2;
            if (item.type == 3) obj = objKey3;
            if (item.type == 4) obj = objCoin;
            if (item.type == 6) obj = objCurrent;
            if (item.type == 5)
            {
                obj = objFinish;
                t2D.SetPixels((item.x - 1) * 80 + 16, (item.y - 1) * 80 + 16, 64, 64, obj);
                continue;
            }
            t2D.SetPixels((item.x - 1) * 80 + 23, (item.y - 1) * 80 + 23, 50, 50, obj);
        }

        // Mipmaps are rebuilt before compressing, and Compress(false) uses the faster,
        // lower-quality mode.
        t2D.Apply(true);
        t2D.Compress(false);
        setPanelSize();
        GetComponent<RawImage>().texture = t2D;
        
    }

    Color[] getPlayerColors()
    {
        // The start icon matches the start direction; any other value falls back to the up icon.
        switch(level.playerDirectBegin)
        {
            case Level.playerDirect.up: return mapTexture.GetPixels(150, 50, 50, 50); 
            case Level.playerDirect.down: return mapTexture.GetPixels(150, 0, 50, 50); 
            case Level.playerDirect.left: return mapTexture.GetPixels(200, 0, 50, 50); 
            case Level.playerDirect.right: return mapTexture.GetPixels(200, 50, 50, 50); 
            default: return mapTexture.GetPixels(150, 50, 50, 50); 
        }
    }

    void setPanelSize()
    {
        // Keeps the height and sets width = sizeX × height / sizeY, so height 400 with a 10 × 8
        // level gives 500; BorderPanel gets 4 more.
        int height = (int)GetComponent<RectTransform>().rect.height;
        int width = (level.sizeX * height) / level.sizeY;
        GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);

        GameObject.Find("BorderPanel").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width + 4);     

    }

}
/// <summary>
/// One map icon: a type code and a room position with y counted from the bottom.
/// </summary>
public struct ItemElement {
    public int type, x, y;

    public ItemElement(int type, int x, int y)
    {
        this.type = type;
        this.x = x;
        this.y = y;
    }
}
