/*
 * Adds the wall-clock seconds between calls to setDeviceTime to a shared static delay, and
 * checkReadyDelay reports whether it has reached minDelay.
 */
using UnityEngine;
using System;

public class MyTimer {
    public static long delay;
    private static long time;
    public static long minDelay = 240;
    public static bool firstReady = true;

    public static void setDeviceTime()
    {
        long fixTime = (long)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds;
        // The first call only records the time, because time starts at 0. Later calls at 1000 s
        // and then 1100 s add 100.
        if (time != 0)
            delay += (fixTime - time);
        time = fixTime;
    }

    public static bool checkReadyDelay()
    {
        return delay >= minDelay;
    }

    public static void resetDelay()
    {
        delay = 0;
    }
}
