// Stand-in for the Google Analytics V3 plug-in (analytics service): each hit is one log line.
using UnityEngine;

public class GoogleAnalyticsV3
{
    static readonly GoogleAnalyticsV3 instance = new GoogleAnalyticsV3();

    public static GoogleAnalyticsV3 getInstance() { return instance; }

    /// <summary>
    /// Here screens and events only print a console line, while the real plug-in sends them to
    /// Google Analytics.
    /// </summary>
    public void LogScreen(string title) { Debug.Log("[Analytics] screen " + title); }

    public void LogEvent(EventHitBuilder builder)
    {
        Debug.Log("[Analytics] event " + builder.category + " " + builder.action + " " + builder.value);
    }
}

public class EventHitBuilder
{
    internal string category, action;
    internal long value;

    public EventHitBuilder SetEventCategory(string eventCategory) { category = eventCategory; return this; }
    public EventHitBuilder SetEventAction(string eventAction) { action = eventAction; return this; }
    public EventHitBuilder SetEventValue(long eventValue) { value = eventValue; return this; }
}
