// Stand-in for the AppsFlyer SDK (global AppsFlyer): an attribution and analytics service. Its
// key, app id and the events it receives are kept for the tests to read.
using System.Collections.Generic;

public static class AppsFlyer
{
    public static readonly List<KeyValuePair<string, Dictionary<string, string>>> trackedEvents = new List<KeyValuePair<string, Dictionary<string, string>>>();

    public static string devKey { get; private set; }
    public static string appId { get; private set; }
    public static bool started { get; private set; }

    public static void setAppsFlyerKey(string key)
    {
        devKey = key;
    }

    public static void setAppID(string id)
    {
        appId = id;
    }

    public static void init(string key)
    {
        started = devKey == key;
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        trackedEvents.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, eventValues));
    }
}
