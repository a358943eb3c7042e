/*
 * A maze cell's four gate flags, all true at first, and an exit flag.
 */
using UnityEngine;

public class Room {
    public bool gateUp = true, gateRight = true, gateLeft = true, gateDown = true, exit = false;
}
