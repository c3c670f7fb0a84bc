/*
 * Stand-in for Prime31's GoogleIAB (Android in-app billing plug-in). Billing is supported and
 * answers at once, through GoogleIABManager's events. Nobody pays: a purchase fails as unpaid and
 * the inventory holds nothing. Only tests set PurchasesPaid; then a purchase succeeds and is owned
 * until consumed, and the inventory lists what is owned. The licence key is not checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
    public static class GoogleIAB
    {
        /// <summary>Google Play's response code for a purchase the user did not complete.</summary>
        private const int ResponseUserCanceled = 1;
        private const int ResponseItemAlreadyOwned = 7;

        private static readonly List<GooglePurchase> Owned = new List<GooglePurchase>();
        private static int _orderCount;

        /// <summary>False: every purchase fails as unpaid. Set by tests only.</summary>
        public static bool PurchasesPaid;

        public static void init(string publicKey)
        {
            GoogleIABManager.billingSupported();
        }

        public static void queryInventory(string[] skus)
        {
            GoogleIABManager.queryInventorySucceeded(Owned.ToList(), new List<GoogleSkuInfo>());
        }

        public static void purchaseProduct(string sku, string developerPayload)
        {
            if (!PurchasesPaid)
            {
                Debug.Log("[GoogleIAB] purchase of " + sku + " not paid");
                GoogleIABManager.purchaseFailed("Purchase not paid", ResponseUserCanceled);
                return;
            }
            if (Owned.Any(p => p.productId == sku))
            {
                GoogleIABManager.purchaseFailed("Item Already Owned", ResponseItemAlreadyOwned);
                return;
            }

            var purchase = new GooglePurchase
            {
                packageName = string.Empty,
                orderId = "standin." + ++_orderCount,
                productId = sku,
                developerPayload = developerPayload,
                type = "inapp",
                purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                purchaseState = GooglePurchase.GooglePurchaseState.Purchased,
                signature = string.Empty
            };
            purchase.purchaseToken = purchase.orderId;
            purchase.originalJson = string.Format(
                "{{\"orderId\":\"{0}\",\"packageName\":\"\",\"productId\":\"{1}\",\"purchaseTime\":{2},\"purchaseState\":0,\"developerPayload\":\"{3}\",\"purchaseToken\":\"{4}\"}}",
                purchase.orderId, sku, purchase.purchaseTime, developerPayload, purchase.purchaseToken);
            Owned.Add(purchase);
            Debug.Log("[GoogleIAB] purchase of " + sku + " paid");
            GoogleIABManager.purchaseSucceeded(purchase);
        }

        public static void consumeProduct(string sku)
        {
            var purchase = Owned.FirstOrDefault(p => p.productId == sku);
            if (purchase == null)
            {
                GoogleIABManager.consumePurchaseFailed("Item not owned: " + sku);
                return;
            }
            Owned.Remove(purchase);
            GoogleIABManager.consumePurchaseSucceeded(purchase);
        }

        public static void consumeProducts(string[] skus)
        {
            foreach (var sku in skus)
            {
                consumeProduct(sku);
            }
        }
    }
}
