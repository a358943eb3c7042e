/*
 * Stand-in for the Google Analytics plugin (GoogleAnalyticsV4 and its hit builders): an analytics
 * service, not rebuilt. Each hit prints one line with its fields; nothing is sent.
 */
using System;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void LogScreen(string title)
    {
        Console.WriteLine("analytics screen: " + title);
    }

    public void LogEvent(EventHitBuilder builder)
    {
        Console.WriteLine("analytics event: " + builder.category + " / " + builder.action + " / " + builder.label);
    }

    public void LogTiming(TimingHitBuilder builder)
    {
        Console.WriteLine("analytics timing: " + builder.category + " / " + builder.interval + " / " + builder.label);
    }

    public void StartSession()
    {
        Console.WriteLine("analytics session start");
    }

    public void StopSession()
    {
        Console.WriteLine("analytics session stop");
    }
}

public class EventHitBuilder
{
    public string category { get; private set; }
    public string action { get; private set; }
    public string label { get; private set; }

    public EventHitBuilder SetEventCategory(string value) { category = value; return this; }
    public EventHitBuilder SetEventAction(string value) { action = value; return this; }
    public EventHitBuilder SetEventLabel(string value) { label = value; return this; }
}

public class TimingHitBuilder
{
    public string category { get; private set; }
    public long interval { get; private set; }
    public string label { get; private set; }

    public TimingHitBuilder SetTimingCategory(string value) { category = value; return this; }
    public TimingHitBuilder SetTimingInterval(long value) { interval = value; return this; }
    public TimingHitBuilder SetTimingLabel(string value) { label = value; return this; }
}
