/*
 * Handles purchases without contacting any store. Initialize marks it ready at once, every
 * purchase reports success immediately through OnPurchaseReceived, restore reports true, and
 * cancel only logs.
 */
using Assets.Scripts.Server.Store;
using UnityEngine;

namespace Assets.Scripts.InApps.Platforms
{
    internal class EditorHandler : AbstractInAppHandler
    {
        protected override void StartPurchase()
        {
            Debug.Log("StartPurchase");
            // Passes no error, so the base runs the success callback using CurrentPurchase.Sku.
            OnPurchaseReceived(null, false);
        }

        public override void CancelPurchases()
        {
            Debug.Log("CancelPurchases");
        }

        public override void Initialize(IPurchaseStorage purchaseStorage)
        {
            IsInitiated = true;
            Debug.Log("Initialize Editor InAppHandler");
        }

        public override void RestoreInAppPurchases()
        {
            OnRestoreFinish(true);
        }
    }
}
