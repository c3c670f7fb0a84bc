/*
 * A purchase for real money (a currency pack priced in dollars): it is bought through the in-app
 * manager's billing handler, which calls the handler once the store reports it paid.
 */
using System;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.PlatformServices;
using Assets.Scripts.InApps;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Server.Store.Purchases
{
    public class InAppPurchase : BasePurchase
    {
        public InAppPurchase(string itemId, string sku, PurchaseWindowEnum window,
            PurchaseSpecificTypeEnum specificType, string name, string description, IItemPrice price,
            IPurchaseContent[] content)
            : base(itemId, sku, window, specificType, name, description, price, content)
        {
        }

        public override bool CanBuy()
        {
            return InAppsManager.Instance.PurchaseCanBeProcessed();
        }

        public override void Buy(Func<bool> onPaymentPassedSuccesfully)
        {
            // Started before the billing answers, so the result analytics know the purchase.
            AnalyticsServices.Instance.RegisterPurchaseStarted(this, new EventArgsGeneric<IPurchase> { SomeObject = this });
            InAppsManager.Instance.Purchase(this, onPaymentPassedSuccesfully);
        }
    }
}
