/*
 * Stand-in for the in-house event collector ("MD"): each event's JSON is printed.
 */
using UnityEngine;

public static class MDEventCollector
{
    public static void Send(string eventJson)
    {
        Debug.Log("[MD] " + eventJson);
    }
}
