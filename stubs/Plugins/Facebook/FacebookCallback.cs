/*
 * Runs a callback of the Facebook SDK's stand-in on the next frame, as the SDK answers once its
 * dialog or web call is done: a hidden object that survives scene loads, runs the callback in its
 * first Update and goes away.
 */
using System;
using UnityEngine;

public class FacebookCallback : MonoBehaviour
{
    private Action _callback;

    public static void Later(Action callback)
    {
        var callbackObject = new GameObject("UnityFacebookSDKPlugin");
        UnityEngine.Object.DontDestroyOnLoad(callbackObject);
        callbackObject.AddComponent<FacebookCallback>()._callback = callback;
    }

    private void Update()
    {
        Destroy(gameObject);
        _callback();
    }
}
