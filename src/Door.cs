/*
 * Describes a door between two grid cells, given as two coordinate pairs, with one of three door
 * kinds; the four-argument constructor sets the kind to door1.
 */
using UnityEngine;

public class Door  {

    public int x1 { get; private set; }
    public int x2 { get; private set; }
    public int y1 { get; private set; }
    public int y2 { get; private set; }
    public enum DoorType { door1, door2, door3 }
    public DoorType doorType;

    public Door(int x1, int y1, int x2, int y2)
    {
        this.x1 = x1;
        this.y1 = y1;
        this.x2 = x2;
        this.y2 = y2;
        this.doorType = DoorType.door1;
    }

    public Door(int x1, int y1, int x2, int y2, DoorType doorType)
    {
        this.x1 = x1;
        this.y1 = y1;
        this.x2 = x2;
        this.y2 = y2;
        this.doorType = doorType;
    }

}
