/*
 * Stand-in for the Flurry Analytics plug-in: the session start and end and each logged event are
 * printed with their parameters.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Flurry
{
    public static void StartSession()
    {
        Debug.Log("[Flurry] session started");
    }

    public static void EndSession()
    {
        Debug.Log("[Flurry] session ended");
    }

    public static void LogEvent(string eventName, Dictionary<string, string> parameters)
    {
        var text = parameters == null ? string.Empty : string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value));
        Debug.Log(string.Format("[Flurry] {0} {{{1}}}", eventName, text));
    }
}
