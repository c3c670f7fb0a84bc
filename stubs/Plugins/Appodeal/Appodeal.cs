/*
 * Stand-in for the Appodeal ads SDK: it keeps whether it is initialised and whether the banner is
 * shown, and prints each ad shown. Ads show only once it is initialised.
 */
using UnityEngine;

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        public const int INTERSTITIAL = 3;
        public const int BANNER = 4;
        public const int BANNER_BOTTOM = 8;

        private static int _adTypes;

        public static bool IsInitialized { get; private set; }

        public static bool IsBannerShown { get; private set; }

        public static void initialize(int adTypes)
        {
            _adTypes = adTypes;
            IsInitialized = true;
        }

        public static bool show(int adTypes)
        {
            if (!IsInitialized)
            {
                return false;
            }
            if (adTypes == INTERSTITIAL && (_adTypes & INTERSTITIAL) == INTERSTITIAL)
            {
                Debug.Log("[Appodeal] fullscreen ad shown");
                return true;
            }
            if (adTypes == BANNER_BOTTOM && (_adTypes & BANNER) == BANNER)
            {
                if (!IsBannerShown)
                {
                    IsBannerShown = true;
                    Debug.Log("[Appodeal] banner shown");
                }
                return true;
            }
            return false;
        }

        public static void hide(int adTypes)
        {
            if (adTypes == BANNER)
            {
                IsBannerShown = false;
            }
        }
    }
}
