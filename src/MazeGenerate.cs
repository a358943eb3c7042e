/*
 * Builds the 3D scene for a Level under the maze object: an exit marker, a floor margin, wall
 * slabs, corner posts, items and doors, and it places and turns the player. Each room is 2 world
 * units wide, room centres lie on odd coordinates and walls on even ones, and room row 1 lies at
 * the highest z. initLevel picks the terrain's prefabs, builds everything and starts the timer and
 * bonus counter, and clearMaze destroys what was built. Update then fades the level title frame by
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class MazeGenerate : MonoBehaviour {

    public Transform directionalLight;
    public MazeElements[] mazeElements;

    private Transform floor_10x10;
    private Transform wall_02x02;
    private Transform wall_08x02;
    public Transform exit;
    public Transform key1, key2, key3;
    public Transform coin;
    public Transform door1, door2, door3;

    public GameObject maze;

    public Transform player;

    /// <summary>
    /// Counts the coins placed by createItem; it is reset in initLevel before generate runs.
    /// </summary>
    public int bonusCount { get; private set; }

    private Level level;

    public LevelManager levelManager;

    public Text textLevel;
    public float timeTextVanish;
    private bool textInit;

    public GUIText text4;

    int x_max, z_max;
    /// <summary>
    /// Shifts every x position, so with -10 room column 1 is centred at x = -9.
    /// </summary>
    int offsetX = -10;

    void Start () {
	    
	}

    public void initLevel(Level level, int terranType)
    {
        this.level = level;
        // terranType is 0-based here and indexes mazeElements directly; the prefabs must be picked
        // before generate uses them.
        MazeElements elems = mazeElements[terranType];
        directionalLight.rotation = Quaternion.Euler(new Vector3(elems.rotateX, elems.rotateY, elems.rotateZ));
        floor_10x10 = elems.floor_10x10;
        wall_02x02 = elems.wall_02x02;
        wall_08x02 = elems.wall_08x02;
        RenderSettings.skybox = elems.skybox;
        x_max = level.sizeX;
        z_max = level.sizeY;
        bonusCount = 0;
        setPlayer();
        generate();
        initText(terranType);
        GetComponent<TimeCounter>().start();
        GetComponent<BonusCounter>().start();
    }

    void setPlayer()
    {
        // Maps a room to world space. With z_max 5 and start (1, 1), x = -10 + 2 - 1 = -9 and z =
        // (5 - 1 + 1) × 2 - 1 = 9; start row 5 would give z = 1.
        int x = offsetX + level.beginX * 2 - 1;
        int z = (z_max - level.beginY + 1) * 2 - 1;
        player.position = new Vector3(x, player.position.y, z);
        int angle;
        // Yaw follows the start direction: up 0, right 90, down 180, left 270 degrees; x and z
        // rotation are kept.
        switch (level.playerDirectBegin)
        {
            case Level.playerDirect.up:
                angle = 0;
                break;
            case Level.playerDirect.right:
                angle = 90;
                break;
            case Level.playerDirect.down:
                angle = 180;
                break;
            case Level.playerDirect.left:
                angle = 270;
                break;
            default:
                angle = 0;
                break;
        }
        player.rotation = Quaternion.Euler(new Vector3(player.rotation.eulerAngles.x, angle, player.rotation.eulerAngles.z));
        // The Player tag is applied after five times the current deltaTime, not at once; Invoke
        // counts scaled time.
        Invoke("setPlayerTag", Time.deltaTime * 5);
    }

    void setPlayerTag()
    {
        player.tag = "Player";
    }

    void initText(int terranType)
    {
        // Restarting the fade and reapplying the theme colour restores the title's alpha to the
        // colour's own value.
        textInit = false;
        textLevel.text = Settings.s_level + " " + LevelManager.levelNum;
        textLevel.color = mazeElements[terranType].color;
    }


    void generate()
    {
        // Exit
        Object exitInstant = Instantiate(exit, new Vector3(offsetX + level.endX * 2 - 1, 1f, (z_max - level.endY + 1) * 2 - 1), Quaternion.identity);
        setMazeParent(exitInstant);
        ((Transform)exitInstant).GetComponent<LevelComplete>().levelManager = levelManager;

        GameObject floor_parent = new GameObject("Floor_parent");
        floor_parent.transform.parent = maze.transform;

        // Floor tiles run from -1 to size + 2 on each axis, so the ground reaches beyond the outer
        // walls.
        for (int y = -1; y < z_max + 3; y++)
            for (int x = -1; x < x_max + 3; x++)
            {
                Object floorObj = Instantiate(floor_10x10, new Vector3(offsetX + x * 2 - 1, 0.01f, (z_max - y + 1) * 2 - 1), Quaternion.Euler(new Vector3(90, 0, 0)));
                floorObj.name = "floor_10_" + x + ":" + y;
                setFloorParent(floorObj, floor_parent);
            }

        // x and y run over wall-line indices 1 to size + 1; vertical line x lies at world x =
        // offsetX + (x - 1) × 2, left of room column x.
        for (int y = 1; y < 1 + z_max + 1; y++)
        {
            for (int x = 1; x < 1 + x_max + 1; x++)
            {
                // Outer slabs skip the last index on the axis along which they run, since no room
                // lies past it.
                if (x == 1 || x == 1 + x_max) 
                    if (y != 1 + z_max)
                        createWallBigVert(x, y);
                if (y == 1 || y == 1 + z_max) 
                    if(x != 1 + x_max)
                        createWallBigHoriz(x, y);
                if(x == 1 || x == 1 + x_max || y == 1 || y == 1 + z_max)
                    createWallSmall(x, y);
                // Interior slabs come only from each room's gateUp and gateLeft, which addWall
                // closes together with the neighbour's matching gate.
                if (y > 1 && y < 1 + z_max && x < 1 + x_max)
                    if (!level.rooms[x - 1, y - 1].gateUp)
                        createWallBigHoriz(x, y);
                if (x > 1 && x < 1 + x_max && y < 1 + z_max) 
                    if (!level.rooms[x - 1, y - 1].gateLeft)
                        createWallBigVert(x, y);
                // An interior post goes at the corner shared by rooms (x, y) and (x + 1, y + 1)
                // when checkWall finds any gate meeting there closed.
                if (x < x_max && y < z_max)
                    if (checkWall(x, y))
                        createWallSmall(x + 1, y + 1);
            }
        }
        foreach (Item item in level.items)
            createItem(item.x, item.y, item.itemType);

        foreach (Door door in level.doors)
            createDoor(door.x1, door.y1, door.x2, door.y2, door.doorType);
           
    }

    void Update()
    {
        if (!textInit)
            textLevelRepaint();
    }

    void textLevelRepaint()
    {
        float alpha = textLevel.color.a;
        // With timeTextVanish 2, alpha drops by 0.5 per second until it is clamped to 0 and
        // textInit ends the fade; scaled deltaTime makes the fade stall while timeScale is 0.
        alpha -= Time.deltaTime / timeTextVanish;
        if (alpha < 0)
        {
            alpha = 0;
            textInit = true;
        }
        textLevel.color = new Color(textLevel.color.r, textLevel.color.g, textLevel.color.b, alpha);
    }

    void createWallSmall(int x, int y)
    {
        Object wallSmall = Instantiate(wall_02x02, new Vector3(offsetX + (x - 1) * 2, 0, (z_max - y + 1) * 2), Quaternion.identity);
        wallSmall.name = "wall_02_" + (x-1) + "-" + x + ":" + (y-1) + "-" + y;
        setMazeParent(wallSmall);
    }

    void createWallBigHoriz(int x, int y)
    {
        Object wallBig = Instantiate(wall_08x02, new Vector3(offsetX + x * 2 - 1, 0, (z_max - y + 1) * 2), Quaternion.Euler(new Vector3(0, 90, 0)));
        wallBig.name = "wall_08_horiz_" + x + ":" + (y-1) + "-" + y;
        setMazeParent(wallBig);
    }

    void createWallBigVert(int x, int y)
    {
        Object wallBig = Instantiate(wall_08x02, new Vector3(offsetX + (x-1) * 2, 0, (z_max - y) * 2 + 1), Quaternion.Euler(new Vector3(0, 0, 0)));
        wallBig.name = "wall_08_vert_" + (x - 1) + "-" + x + ":" + y;
        setMazeParent(wallBig);
    }

    void createItem(int x, int y, Item.ItemType itemType)
    {
        Transform item = null;
        string name = string.Empty;
        if (itemType == Item.ItemType.key1)
        { item = key1; name = "key1_"; }
        if (itemType == Item.ItemType.key2)
        { item = key2; name = "key2_"; }
        if (itemType == Item.ItemType.key3)
        { item = key3; name = "key3_"; } 
        if (itemType == Item.ItemType.coin)
        { item = coin; name = "coin_"; bonusCount++; } 
        Object itemObj = Instantiate(item, new Vector3(offsetX + x * 2 - 1, 0.8f, (z_max - y + 1) * 2 - 1), Quaternion.identity);
        itemObj.name = name + x + ":" + y;
        setMazeParent(itemObj);
        ((Transform)itemObj).GetComponent<PickItem>().levelManager = levelManager;
    }

    void createDoor(int x1, int y1, int x2, int y2, Door.DoorType doorType)
    {
        int x = 0, z = 0, angle = 0;
        // A door sits on the wall line between the two rooms. With x1 2 and x2 3, x = offsetX + 4,
        // midway between the room centres offsetX + 3 and offsetX + 5. For vertical neighbours
        // with z_max 5, y1 2 and y2 3, z = 10 - 4 = 6, between the centres 7 and 5.
        if (y1 == y2)
        {
            x = offsetX + (x1 + x2 - 1);
            z = (z_max - y1 + 1) * 2 - 1;
            angle = 0;
        }  
        else if (x1 == x2)
        {
            x = offsetX + x1 * 2 - 1;
            z = z_max*2 - (y1 + y2 - 1);
            angle = 90;
        }  
        else
            return;

        Transform doorPrefab;
        // Any type other than door1 and door2 uses door3.
        if (doorType == Door.DoorType.door1)
            doorPrefab = door1;
        else if (doorType == Door.DoorType.door2)
            doorPrefab = door2;
        else
            doorPrefab = door3;
        Object door = Instantiate(doorPrefab, new Vector3(x, -0.01f, z), Quaternion.Euler(new Vector3(0, angle, 0)));
        door.name = "door1";
        setMazeParent(door);
        ((Transform)door).GetComponent<DoorOpen>().levelManager = levelManager;
    }


    public void clearMaze()
    {
        // Every child of maze is destroyed, floor parent and exit included; Unity's Destroy takes
        // effect at the end of the frame.
        foreach (Transform child in maze.transform)
            Destroy(child.gameObject);
    }

    // Parent methods

    void setMazeParent(Object o)
    {
        ((Transform)o).transform.parent = maze.transform;
    }

    void setFloorParent(Object o, Object parent)
    {
        ((Transform)o).transform.parent = ((GameObject)parent).transform;
    }

    /// <summary>
    /// Tests the corner between room (x, y), read as rooms[x - 1, y - 1], and its lower-right
    /// neighbour rooms[x, y]. A closed right or down gate on the first, or a closed up or left gate
    /// on the second, needs a post. Callers keep x &lt; x_max and y &lt; z_max so that rooms[x, y]
    /// exists.
    /// </summary>
    bool checkWall(int x, int y)
    {
        return (!level.rooms[x - 1, y - 1].gateRight || !level.rooms[x - 1, y - 1].gateDown
            || !level.rooms[x, y].gateUp || !level.rooms[x, y].gateLeft);
    }

}
