/*
 * Records an item's grid position and kind, one of three keys or a coin.
 */
using UnityEngine;

public class Item {

    public int x { get; private set; }
    public int y { get; private set; }  
    public enum ItemType { key1, key2, key3, coin }
    public ItemType itemType;

    public Item(int x, int y, ItemType itemType)
    {
        this.x = x;
        this.y = y;
        this.itemType = itemType;
    }

}
