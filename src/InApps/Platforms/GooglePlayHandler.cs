/*
 * Runs purchases through the Prime31 GoogleIAB plugin, attaching GoogleIABManager handlers per
 * request and detaching them in both success and failure callbacks. Initialization checks billing
 * support, then queries inventory and consumes owned consumables before marking itself initiated.
 * A successful purchase sets ValidationInProgress, starts consumption for consumables, runs the
 * callback and sends the receipt to PurchaseValidator. Validation and consumption each clear their
 * InAppsManager flag and call CheckSuccess, so Success follows whichever finishes last. Restore
 * reuses the inventory query with separate handlers that apply every owned purchase.
 */
using System;
using Assets.Scripts.AppEngine.PlatformServices;
using System.Collections.Generic;
using Assets.Scripts.Server.Store;
using Assets.Scripts.Server.Store.Purchases;
using Assets.Scripts.Server;
using Assets.Scripts.Shared.DebugTools;
using Prime31;

namespace Assets.Scripts.InApps.Platforms
{
    class GooglePlayHandler : AbstractInAppHandler
    {
        
        /// <summary>
        /// Compared with purchaseFailedEvent's code; a match is handled as an owned item rather
        /// than a failure.
        /// </summary>
        private const int ErrorCodeItemAlreadyOwned = 7;

        /// <summary>
        /// Last plugin purchase, used for analytics. Set on purchase success, replaced by a
        /// non-null consumption result, and cleared on purchase failure.
        /// </summary>
        private GooglePurchase currentGP = null; 

        /// <summary>
        /// Source of the product identifiers for inventory queries and of the IPurchase for each
        /// product id.
        /// </summary>
        private IPurchaseStorage _purchaseStorage;

        private const string Key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
        

        #region Initialize

        /// <summary>
        /// Storage is kept before init because billingSupportedEvent reads it. Handlers are
        /// attached before init so the support result has subscribers when it fires.
        /// </summary>
        public override void Initialize(IPurchaseStorage purchaseStorage)
        {
            _purchaseStorage = purchaseStorage;
            GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
            GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;

            GoogleIAB.init(Key);

            TaggedLoger.Log("#InApps", "Initialized", 1);
        }

        /// <summary>
        /// Detaches both handlers and stops here, so IsInitiated stays false.
        /// </summary>
        private void billingNotSupportedEvent(string error)
        {
            TaggedLoger.LogError("#InApps", "BillingNotSupportedEvent " + error, 1);
            GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
            GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        }

        /// <summary>
        /// Swaps the support handlers for inventory handlers; initialization continues in
        /// queryInventorySucceededEvent.
        /// </summary>
        private void billingSupportedEvent()
        {
            TaggedLoger.Log("#InApps", "BillingSupportedEvent", 1);

            GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
            GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;

            GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
            GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;

            GoogleIAB.queryInventory(_purchaseStorage.GetIdentifiers());
        }

        #endregion

        #region Consumption

        /// <summary>
        /// Clears only the consumption flag and leaves ValidationInProgress as it was.
        /// OnPurchaseReceived with isError only logs, and Failed then sets the status that closes
        /// the popup.
        /// </summary>
        private void consumePurchaseFailedEvent(string error)
        {
            TaggedLoger.LogError("#InApps", "consumePurchaseFailedEvent " + error, 1);
            AnalyticsServices.Instance.RegisterPurchaseConsumptionResults(currentGP, PurchaseConsumeResult.Failed, error);
            GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
            GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
            InAppsManager.Instance.ConsumptionInProgress = false;
            OnPurchaseReceived(error, true);
            InAppsManager.Instance.Failed(error);
        }

        private void consumePurchaseSucceededEvent(GooglePurchase purchase)
        {
            // The plugin may pass null; currentGP then keeps the purchase from
            // purchaseSucceededEvent, and the log falls back to CurrentPurchase.Sku.
            if (purchase != null)
            {
                currentGP = purchase;
            }

            AnalyticsServices.Instance.RegisterPurchaseConsumptionResults(purchase, PurchaseConsumeResult.Succeded, string.Empty);

            TaggedLoger.Log("#InApps", string.Format("consumePurchaseSucceededEvent {0}", purchase != null ? purchase.productId : CurrentPurchase.Sku), 1);
            GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
            GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
            InAppsManager.Instance.ConsumptionInProgress = false;
            // Sets Success only if validation has also finished.
            InAppsManager.Instance.CheckSuccess();
        }

        #endregion

        #region Purchase

        /// <summary>
        /// Handlers are attached before purchaseProduct. The payload is "nonconsume" only for
        /// NonConsumable and "consume" for every other type.
        /// </summary>
        protected override void StartPurchase()
        {
            GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
            GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;

            string payload = "consume";
            
            if (CurrentPurchase.SpecificType == PurchaseSpecificTypeEnum.NonConsumable)
            {
                payload = "nonconsume";
            }

            GoogleIAB.purchaseProduct(CurrentPurchase.Sku, payload);

            TaggedLoger.Log("#InApps", string.Format("purchaseProduct: {0} payload: {1}", CurrentPurchase.Sku, payload), 1);
        }

        #endregion

        public override void CancelPurchases()
        {
        }

        /// <summary>
        /// Consumes every owned consumable in one batch. For example, if coins is Consumable and
        /// noads is NonConsumable, owning both gives consumeProducts(["coins"]). Each owned product
        /// id must be known to the storage, because the lookup result is used without a null check.
        /// No consume handlers are attached on this path, and IsInitiated is set even when nothing
        /// is owned.
        /// </summary>
        private void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
        {
            TaggedLoger.Log("#InApps", string.Format("QueryInventorySucceededEvent Count {0}", purchases.Count), 1);
            GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
            GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;

            List<string> remainingIds = new List<string>();

            var count = purchases.Count;
            for (int i = 0; i < count; i++)
            {
                var productId = purchases[i].productId;

                IPurchase purchase = _purchaseStorage.GetPurchasesByProductId(productId);

                if (purchase.SpecificType == PurchaseSpecificTypeEnum.Consumable)
                {
                    remainingIds.Add(productId);

                    TaggedLoger.Log("#InApps", "Add PurchasedItemIds = " + productId, 1);
                }
            }

            GoogleIAB.consumeProducts(remainingIds.ToArray());

            IsInitiated = true;
        }

        /// <summary>
        /// Set by RestoreInAppPurchases and cleared by a restore success or a startup query
        /// failure; restoreFailedEvent leaves it set.
        /// </summary>
        bool _restoreInProgress = false;

        private void restoreSucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
        {
            TaggedLoger.Log("#InApps", "restoreSucceededEvent_1", 1);

            // This handler shares queryInventorySucceededEvent with the startup query. The flag
            // keeps it from applying purchases outside a restore, and in that case it stays
            // subscribed.
            if (_restoreInProgress)
            {
                TaggedLoger.Log("#InApps", "restoreSucceededEvent_2", 1);

                // Applies every owned purchase whatever its type; an unknown product id here would
                // be dereferenced as null.
                foreach (var purchase in purchases)
                {
                    TaggedLoger.Log("#InApps", "restoreSucceededEvent_3", 1);

                    var productPurchase = _purchaseStorage.GetPurchasesByProductId(purchase.productId);
                    productPurchase.Apply();

                    TaggedLoger.Log("#InApps", "restore purchase with id: " + purchase.productId, 1);
                    
                }

                _restoreInProgress = false;
                TaggedLoger.Log("#InApps", "restoreSucceededEvent_6", 1);

                OnRestoreFinish(true);


                GoogleIABManager.queryInventorySucceededEvent -= restoreSucceededEvent;
                GoogleIABManager.queryInventoryFailedEvent -= restoreFailedEvent;
                
                TaggedLoger.Log("#InApps", "restoreSucceededEvent_7", 1);
            }
        }

        /// <summary>
        /// Reports false and detaches both restore handlers, without clearing _restoreInProgress.
        /// </summary>
        private void restoreFailedEvent(string error)
        {
            TaggedLoger.Log("#InApps", "restoreFailedEvent_1", 1);

            OnRestoreFinish(false);

            TaggedLoger.Log("#InApps", "restoreFailedEvent_2", 1);
            GoogleIABManager.queryInventorySucceededEvent -= restoreSucceededEvent;
            GoogleIABManager.queryInventoryFailedEvent -= restoreFailedEvent;
        }

        /// <summary>
        /// The flag is set and the handlers are attached before the query, so the result finds both
        /// in place.
        /// </summary>
        public override void RestoreInAppPurchases()
        {
            TaggedLoger.Log("#InApps", "RestoreInAppPurchases_1", 1);
            _restoreInProgress = true;
            
            TaggedLoger.Log("#InApps", "RestoreInAppPurchases_2", 1);
            GoogleIABManager.queryInventorySucceededEvent += restoreSucceededEvent;
            GoogleIABManager.queryInventoryFailedEvent += restoreFailedEvent;

            TaggedLoger.Log("#InApps", "RestoreInAppPurchases_3", 1);
            GoogleIAB.queryInventory( _purchaseStorage.GetIdentifiers() );

            TaggedLoger.Log("#InApps", "RestoreInAppPurchases_4", 1);
        }

        /// <summary>
        /// A startup query failure leaves IsInitiated false and also cancels any pending restore
        /// flag.
        /// </summary>
        private void queryInventoryFailedEvent(string error)
        {
            TaggedLoger.LogError("#InApps", "QueryInventoryFailedEvent " + error, 1);
            _restoreInProgress = false;
            GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
            GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        }

        #region Purchase

        /// <summary>
        /// ValidationInProgress is set before consumption starts, so a consumption result's
        /// CheckSuccess cannot report Success ahead of validation. The validator handlers are
        /// attached before SendGooglePlay, and a null user id is sent when not logged in. The base
        /// constructor's validator handlers also receive these results.
        /// </summary>
        private void purchaseSucceededEvent(GooglePurchase purchase)
        {
            GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
            GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;

            currentGP = purchase;

            AnalyticsServices.Instance.RegisterPurchaseResults(purchase, PurchaseResult.Succeded, string.Empty);

            InAppsManager.Instance.ValidationInProgress = true;
            InitiateConsumption(purchase.productId);
            OnPurchaseReceived(purchase.productId, false);
            PurchaseValidator.Instance.ValidationDone += ValidationDone;
            PurchaseValidator.Instance.ValidationError += ValidationError;
            PurchaseValidator.Instance.SendGooglePlay(ServerTools.Instance.IsLogged ? ServerTools.Instance.User.Id : null,
                                                      purchase.originalJson, purchase.signature, purchase.productId);
        }


        private void ValidationError(string sku, string error)
        {
            AnalyticsServices.Instance.RegisterPurchaseValidationResults(currentGP, PurchaseValidationResult.Error, string.Empty, error);
            PurchaseValidator.Instance.ValidationDone -= ValidationDone;
            PurchaseValidator.Instance.ValidationError -= ValidationError;
            InAppsManager.Instance.ValidationInProgress = false;
            InAppsManager.Instance.CheckSuccess();
        }

        /// <summary>
        /// A false result still counts as finished, so it clears the flag and lets CheckSuccess
        /// proceed just as a true one does.
        /// </summary>
        private void ValidationDone(string sku, string transactionId, bool result)
        {
            AnalyticsServices.Instance.RegisterPurchaseValidationResults(currentGP, result ? PurchaseValidationResult.Succeded : PurchaseValidationResult.Failed, transactionId, string.Empty);
            PurchaseValidator.Instance.ValidationDone -= ValidationDone;
            PurchaseValidator.Instance.ValidationError -= ValidationError;
            InAppsManager.Instance.ValidationInProgress = false;
            InAppsManager.Instance.CheckSuccess();
        }

        /// <summary>
        /// Clears both flags and currentGP first. For an already-owned item, the callback runs and
        /// consumption starts for consumables. A non-consumable then reaches Success at once, while
        /// a consumable waits for consumption. Any other code marks the purchase Failed.
        /// </summary>
        private void purchaseFailedEvent(string error, int code)
        {
            GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
            GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;

            InAppsManager.Instance.ConsumptionInProgress = false;
            InAppsManager.Instance.ValidationInProgress = false;
            currentGP = null;
            
            AnalyticsServices.Instance.RegisterPurchaseResults(null, PurchaseResult.Failed, string.Format("{0}: {1}", code, error));
            TaggedLoger.LogError("#InApps", "PurchaseFailedEvent with error: (" + code + ") " + error, 1);

            if (code == ErrorCodeItemAlreadyOwned)
            {
                OnPurchaseReceived(CurrentPurchase.Sku, false);
                InitiateConsumption(CurrentPurchase.Sku);

                InAppsManager.Instance.CheckSuccess();
            }
            else
            {
                OnPurchaseReceived(error, true);
                InAppsManager.Instance.Failed(error);
            }
        }

        /// <summary>
        /// Non-consumables return early and leave ConsumptionInProgress unchanged. The flag is set
        /// before consumeProduct so CheckSuccess waits for the result.
        /// </summary>
        private void InitiateConsumption(string sku)
        {
            if (CurrentPurchase.SpecificType != PurchaseSpecificTypeEnum.Consumable)
                return;

            GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
            GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

            InAppsManager.Instance.ConsumptionInProgress = true;
            GoogleIAB.consumeProduct(sku);
            TaggedLoger.Log("#InApps", "consumeProduct with id = " + sku, 1);
        }

        #endregion
    }
}
