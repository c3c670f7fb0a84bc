/*
 * Stand-in for Prime31's GoogleIABManager (Android in-app billing plug-in): the events by which
 * Google Play answers the calls of GoogleIAB. The stand-in's GoogleIAB raises them at once, inside
 * the call.
 */
using System;
using System.Collections.Generic;

namespace Prime31
{
    public static class GoogleIABManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<GooglePurchase> purchaseSucceededEvent;
        public static event Action<string, int> purchaseFailedEvent;
        public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void billingSupported()
        {
            var handler = billingSupportedEvent;
            if (handler != null)
                handler();
        }

        internal static void queryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
        {
            var handler = queryInventorySucceededEvent;
            if (handler != null)
                handler(purchases, skus);
        }

        internal static void purchaseSucceeded(GooglePurchase purchase)
        {
            var handler = purchaseSucceededEvent;
            if (handler != null)
                handler(purchase);
        }

        internal static void purchaseFailed(string error, int response)
        {
            var handler = purchaseFailedEvent;
            if (handler != null)
                handler(error, response);
        }

        internal static void consumePurchaseSucceeded(GooglePurchase purchase)
        {
            var handler = consumePurchaseSucceededEvent;
            if (handler != null)
                handler(purchase);
        }

        internal static void consumePurchaseFailed(string error)
        {
            var handler = consumePurchaseFailedEvent;
            if (handler != null)
                handler(error);
        }
    }
}
