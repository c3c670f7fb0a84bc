/*
 * Tells whether the "no internet" popup is needed: the device has no network to reach the internet.
 */
using UnityEngine;

namespace Assets.Scripts.Server
{
    public static class InternetReachabilityController
    {
        public static bool IsShowNeeded
        {
            get { return Application.internetReachability == NetworkReachability.NotReachable; }
        }
    }
}
