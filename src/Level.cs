/*
 * Models a rectangular maze of rooms, each with four gate flags. Rooms are addressed by 1-based
 * coordinates and stored in a 0-based array. Builder methods set the start, the exit, walls, keys,
 * coins and doors. A wall closes the matching gate on both neighbouring rooms, while doors and
 * items are only listed. A current position is reset by gotoBegin and then moved one room at a
 * time through open gates.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level 
{
    /// <summary>
    /// Indexed [x - 1, y - 1]; y grows in the down direction, so row 1 is the one whose up gates
    /// face outside.
    /// </summary>
    public Room[,] rooms;

    public List<Item> items { get; private set; }
    public List<Door> doors { get; private set; }

    public int sizeX { get; private set; }

    public int sizeY { get; private set; }

    /// <summary>
    /// Stays 0 until gotoBegin runs, and the move methods read rooms[curX - 1, curY - 1], so moving
    /// before gotoBegin throws.
    /// </summary>
    public int curX { get; private set; }

    public int curY { get; private set; }

    public int beginX { get; private set; }

    public int beginY { get; private set; }

    public playerDirect playerDirectBegin { get; private set; }

    public int endX { get; private set; }

    public int endY { get; private set; }

    public int bestTime {get; private set;}

    public enum playerDirect { up, down, left, right }

    public enum LevelType { brick, grass, ice, desert }
    public LevelType levelType;

    public Level(int sizeX, int sizeY)
    {
        this.sizeX = sizeX;
        this.sizeY = sizeY;
        this.levelType = LevelType.brick;
        rooms = new Room[sizeX, sizeY];

        // Gates facing outside the grid are closed, so no border room opens outward.
        for(int y = 0; y < sizeY; y++)
            for(int x = 0; x < sizeX; x++)
            {
                rooms[x, y] = new Room();
                if(x == 0)
                    rooms[x, y].gateLeft = false;
                if(x == sizeX - 1)
                    rooms[x, y].gateRight = false;
                if(y == 0)
                    rooms[x, y].gateUp = false;
                if(y == sizeY - 1)
                    rooms[x, y].gateDown = false;
            }
        this.items = new List<Item>();
        this.doors = new List<Door>();
    }

    public void setBeginCoord(int x, int y)
    {
        beginX = x;
        beginY = y;
    }

    public void setEndCoord(int x, int y)
    {
        endX = x;
        endY = y;
        // The exit room is flagged through the array, so coordinates outside 1..sizeX or 1..sizeY
        // throw IndexOutOfRangeException.
        rooms[x - 1, y - 1].exit = true;
    }

    public void setLevelType(LevelType type)
    {
        levelType = type;
    }

    public void setBestTime(int time)
    {
        bestTime = time;
    }

    public void setDirect(playerDirect d)
    {
        playerDirectBegin = d;
    }

    public void gotoBegin()
    {
        curX = beginX;
        curY = beginY;
    }

    public void addWalls(int[,] listWalls)
    {
        // Each row is one wall as x1, y1, x2, y2; rows naming rooms that are not side by side are
        // skipped by addWall.
        for(int i = 0; i < listWalls.GetLength(0); i++)
            addWall(listWalls[i, 0], listWalls[i, 1], listWalls[i, 2], listWalls[i, 3]);
    }

    public void addKeys(int[,] items, Item.ItemType keyType)
    {
        // A coin type is ignored here; coins go through addCoins.
        if(keyType == Item.ItemType.key1 || keyType == Item.ItemType.key2 || keyType == Item.ItemType.key3)
            for(int i = 0; i < items.GetLength(0); i++)
                this.items.Add(new Item(items[i, 0], items[i, 1], keyType));
    }

    public void addCoins(int[,] items)
    {
        for (int i = 0; i < items.GetLength(0); i++)
            this.items.Add(new Item(items[i, 0], items[i, 1], Item.ItemType.coin));
    }

    public void addDoors(int[,] doors, Door.DoorType doorType)
    {
        for(int i = 0; i < doors.GetLength(0); i++)
        {
            int x1 = doors[i, 0];
            int y1 = doors[i, 1];
            int x2 = doors[i, 2];
            int y2 = doors[i, 3];
            // Pairs that are not side by side are dropped without notice; doors never change the
            // gate flags.
            if(checkNearRooms(x1, y1, x2, y2))
                this.doors.Add(new Door(x1, y1, x2, y2, doorType));
        }
    }

    public void addDoor(int x1, int y1, int x2, int y2, Door.DoorType doorType)
    {
        if (checkNearRooms(x1, y1, x2, y2))
            doors.Add(new Door(x1, y1, x2, y2, doorType));
    }

    public void addWall(int x1, int y1, int x2, int y2)
    {
        // Closes the gate on both sides so either room reports the wall. Example: addWall(2, 3, 2,
        // 4) sets rooms[1, 2].gateDown and rooms[1, 3].gateUp to false.
        if (checkNearRooms(x1, y1, x2, y2))
        {
            if(x1 == x2)
            {
                if (y1 < y2)
                {
                    rooms[x1-1, y1-1].gateDown = false;
                    rooms[x2-1, y2-1].gateUp = false;
                }
                else
                {
                    rooms[x1-1, y1-1].gateUp = false;
                    rooms[x2-1, y2-1].gateDown = false;
                }
            }
            if (y1 == y2)
            {
                if (x1 < x2)
                {
                    rooms[x1-1, y1-1].gateRight = false;
                    rooms[x2-1, y2-1].gateLeft = false;
                }
                else
                {
                    rooms[x1-1, y1-1].gateLeft = false;
                    rooms[x2-1, y2-1].gateRight = false;
                }
            }
        }
    }

    public void moveUp()
    {
        // The gate is tested first; curY > 1 is a second guard, since border rooms start with
        // gateUp closed.
        if(rooms[curX-1, curY-1].gateUp && curY > 1)
            curY--;
    }
    public void moveDown()
    {
        if(rooms[curX-1, curY-1].gateDown && curY < sizeY)
            curY++;
    }
    public void moveLeft()
    {
        if(rooms[curX-1, curY-1].gateLeft && curX > 1)
            curX--;
    }
    public void moveRight()
    {
        if(rooms[curX-1, curY-1].gateRight && curX < sizeX)
            curX++;
    }

    /// <summary>
    /// True only for rooms sharing a side: (3, 2) with (3, 1) passes, while the diagonal pair (2,
    /// 2) with (3, 3), or a room paired with itself, fails. Only relative positions are compared;
    /// grid bounds are left to the array access in callers.
    /// </summary>
    bool checkNearRooms(int x1, int y1, int x2, int y2)
    {
        if (x1 == x2)
            return (System.Math.Abs(y1 - y2) == 1);
        if (y1 == y2)
            return (System.Math.Abs(x1 - x2) == 1);
        return false;
    }

}
