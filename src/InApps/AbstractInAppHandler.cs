/*
 * Base for store purchase handlers. MakePurchase stores the purchase and the success callback,
 * then hands control to the subclass's StartPurchase. Subclasses report back through
 * OnPurchaseReceived, which runs the callback only when no error is flagged. The constructor hooks
 * PurchaseValidator events, whose results go only to logs and analytics. Restore results are
 * forwarded to InAppsManager.Instance.RestoreFinish.
 */
using Assets.Scripts.AppEngine.PlatformServices;
using Assets.Scripts.Server;
using Assets.Scripts.Server.Store;
using Assets.Scripts.Server.Store.Purchases;
using Assets.Scripts.Shared;
using Assets.Scripts.Shared.DebugTools;

using System;
using UnityEngine;

namespace Assets.Scripts.InApps
{
    /// <summary>
    /// Обработчик запросов в Google Play или Apple App Store.
    /// </summary>
    abstract class AbstractInAppHandler
    {
        protected Func<bool> OnPaymentPassedSuccesfully;
        protected IPurchase CurrentPurchase;

        protected abstract void StartPurchase();

        protected IPurchaseStorage PurchaseStorage;

        /// <summary>
        /// Subscribes only if the validator exists when the handler is built; a handler created
        /// earlier never receives these validation events.
        /// </summary>
        protected AbstractInAppHandler()
        {
            if (PurchaseValidator.Instance != null)
            {
                PurchaseValidator.Instance.ValidationDone += ValidationResult;
                PurchaseValidator.Instance.ValidationError += ValidationError;
            }
        }

        public bool IsInitiated { get; protected set; }

        /// <summary>
        /// Callback and purchase are stored before StartPurchase, because subclasses read
        /// CurrentPurchase there and OnPurchaseReceived later calls the stored callback.
        /// </summary>
        public void MakePurchase(IPurchase purchase, Func<bool> onPaymentPassedSuccesfully)
        {
            OnPaymentPassedSuccesfully = onPaymentPassedSuccesfully;

            CurrentPurchase = purchase;
            StartPurchase();
        }

        public abstract void CancelPurchases();
        public abstract void Initialize(IPurchaseStorage purchaseStorage);

        public abstract void RestoreInAppPurchases();

        /// <summary>
        /// Only isError decides the outcome; param is just logged, and success uses
        /// CurrentPurchase.Sku, so MakePurchase must have set CurrentPurchase first.
        /// </summary>
        protected void OnPurchaseReceived(string param, bool isError)
        {
            TaggedLoger.Log("#InApps", "OnPurchaseReceived: " + param + " isError: " + isError, 1);

            if (!isError)
            {
                OnPurchaseSuccess(CurrentPurchase.Sku);
            }
        }

        public void OnPurchaseSuccess(string sku)
        {
            TaggedLoger.Log("#InApps", "OnPurchaseSuccess: " + sku, 1);
            // The callback's bool result is discarded, and any exception it throws is logged here
            // instead of reaching the store event that called in.
            try
            {
                if (OnPaymentPassedSuccesfully != null)
                    OnPaymentPassedSuccesfully();
            }
            catch (Exception ex)
            {
				TaggedLoger.LogError ("#InApps", string.Format("OnPurchaseSuccess: {0} Error: {1}",sku,ex), 1);
            }
        }

        protected void OnRestoreFinish(bool result)
        {
            if (InAppsManager.Instance.RestoreFinish != null)
            {
                InAppsManager.Instance.RestoreFinish(result);
            }
        }


        #region Validation


        /// <summary>
        /// Only records analytics: a false result reports the transaction id as a validation
        /// failure, and true reports CurrentPurchase as a success.
        /// </summary>
        private void ValidationResult(string sku, string transactionId, bool result)
        {
            TaggedLoger.Log("#InApps", string.Format("ValidationResult: {0};  result: {1}; transactionId: {2}.", sku, result, transactionId), 1);

            if (!result)
            {
                AnalyticsServices.Instance.RegisterValidationFailed(this, new EventArgsGeneric<string> { SomeObject = transactionId });
            }
            else
            {
                AnalyticsServices.Instance.RegisterPurchaseSucceded(this, new EventArgsGeneric<IPurchase> { SomeObject = CurrentPurchase});
            }

        }

        private void ValidationError(string sku, string error)
        {
            TaggedLoger.LogError("#InApps", "ValidationErrorResult: " + sku + "  " + error, 1);
        }

        #endregion
    }
}
