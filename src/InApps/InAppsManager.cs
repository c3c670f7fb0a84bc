// InAppsManager.cs

using System;
using Assets.Scripts.InApps.Platforms;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.GUI.Popups;
using Assets.Scripts.Server.Store;
using Assets.Scripts.Server.Store.Purchases;
using UnityEngine;

namespace Assets.Scripts.InApps
{
    /// <summary>
    /// InProgress is the only status that blocks new purchases; None, Failed and Success all close
    /// the loading popup.
    /// </summary>
    enum InAppStatus : byte
    {
        None,
        InProgress,
        Failed,
        Success
    }

    /// <summary>
    /// Static singleton that runs one purchase at a time through a platform handler, tracks its
    /// status and shows a loading popup while a purchase is pending.
    /// </summary>
    class InAppsManager
    {
        private InAppStatus _status = InAppStatus.None;

        private InAppStatus Status
        {
            get
            {
                return _status;
            }

            // Assigning the current value returns early, so the popup is neither rebuilt nor
            // closed twice. Entering InProgress creates the popup only if none exists; any other
            // status closes and forgets it.
            set
            {
                if (_status == value)
                {
                    return;
                }

                _status = value;
                Debug.Log("InAppStatus: " + _status);

                if (_status == InAppStatus.InProgress)
                {
                    if (_popupLoading == null)
                    {
                        _popupLoading = UIManager.Instance.CreateNewUIElement<PopupLoading>(GUI.UIElementTypeEnum.PopupLoading, null);
                    }

                    _popupLoading.InitText("Loading");
                }
                else
                {
                    Debug.Log("InAppsManager: Trying to close PopupLoading");
                    if (_popupLoading != null)
                    {
                        _popupLoading.Close();
                        _popupLoading = null;
                    }
                }
            }
        }

        private AbstractInAppHandler _handler = null;

        private PopupLoading _popupLoading = null;

        public static InAppsManager Instance { get; private set; }

        /// <summary>
        /// Acts only on the first call; later calls, even with another storage, are ignored. The
        /// handler is built before Initialize receives the storage.
        /// </summary>
        public static void InitInstance(IPurchaseStorage purchaseStorage)
        {
            if (Instance == null)
            {
                Instance = new InAppsManager();

                Instance.InitHandler();

                Instance._handler.Initialize(purchaseStorage);
            }
        }

        public void RestoreInAppPurchases()
        {
            _handler.RestoreInAppPurchases();
        }

        public bool PurchaseCanBeProcessed()
        {
            return Status != InAppStatus.InProgress;
        }

        public bool IsNetworkAvailable()
        {
            return Application.internetReachability != NetworkReachability.NotReachable;
        }

        public bool InAppsIsInitiated()
        {
            return _handler.IsInitiated;
        }

        /// <summary>
        /// When another purchase is pending this does nothing, and the caller gets no signal.
        /// Status is set before the handler starts, so store events arriving during MakePurchase
        /// already see InProgress.
        /// </summary>
        public void Purchase(IPurchase purchase, Func<bool> onPaymentPassedSuccesfully)
        {
            if (PurchaseCanBeProcessed())
            {
                Status = InAppStatus.InProgress;
                _handler.MakePurchase(purchase, onPaymentPassedSuccesfully);
            }
        }

        public void CancelPurchases()
        {
            _handler.CancelPurchases();
        }

        public void Failed(string error)
        {
            Status = InAppStatus.Failed;
        }

        /// <summary>
        /// Set and cleared by the platform handler while validation and consumption run;
        /// CheckSuccess reads both.
        /// </summary>
        public bool ValidationInProgress = false;
        public bool ConsumptionInProgress = false;

        /// <summary>
        /// Success is set only after both flags are clear. For a consumable, both flags are true
        /// after purchase; if consumption finishes first, this returns early, and the validation
        /// result's call then sets Success.
        /// </summary>
        public void CheckSuccess()
        {

            if (ValidationInProgress)
            {
                return;
            }

            if (ConsumptionInProgress)
            {
                return;
            }

            Status = InAppStatus.Success;
        }

        /// <summary>
        /// Resets status to None, which closes any open popup, before creating the Google Play
        /// handler.
        /// </summary>
        protected void InitHandler()
        {
            Status = InAppStatus.None;

            _handler = new GooglePlayHandler();

            if (_handler == null)
            {
                _handler = new EditorHandler();
            }
        }

        /// <summary>
        /// Invoked through the handlers' OnRestoreFinish with true or false for the restore
        /// outcome.
        /// </summary>
        public System.Action<bool> RestoreFinish;
    }

    
}
