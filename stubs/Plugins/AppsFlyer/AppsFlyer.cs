/*
 * Stand-in for the AppsFlyer plug-in: the app launch and each tracked event are printed with their
 * value.
 */
using UnityEngine;

public static class AppsFlyer
{
    public static void trackAppLaunch()
    {
        Debug.Log("[AppsFlyer] app launched");
    }

    public static void trackEvent(string eventName, string eventValue)
    {
        Debug.Log(string.Format("[AppsFlyer] {0} {1}", eventName, eventValue));
    }
}
