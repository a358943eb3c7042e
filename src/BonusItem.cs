/*
 * Holds a fixed grid position, settable only through the constructor.
 */
using UnityEngine;

public class BonusItem  {

    public int x { get; private set; }
    public int y { get; private set; } 

    public BonusItem(int x, int y)
    {
        this.x = x;
        this.y = y;
    }

}
