/*
 * A purchase priced in coins or gold. With enough of the currency the price is debited and the
 * caller's handler applies the purchase; with too little nothing is debited and the not-enough
 * popup offers the cheapest currency pack that covers the shortfall (else the largest pack).
 */
using System;
using System.Linq;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.Infrascructure.User;
using Assets.Scripts.AppEngine.PlatformServices;
using Assets.Scripts.GUI;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.GUI.Popups;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Server.Store.Purchases
{
    public class CurrencyPurchase : BasePurchase
    {
        /// <summary>
        /// Used only to find the currency packs offered when the balance falls short.
        /// </summary>
        private readonly IPurchaseStorage _purchaseStorage;

        public CurrencyPurchase(IPurchaseStorage purchaseStorage, string itemId, string sku,
            PurchaseWindowEnum window, PurchaseSpecificTypeEnum specificType, string name,
            string description, IItemPrice price, IPurchaseContent[] content)
            : base(itemId, sku, window, specificType, name, description, price, content)
        {
            _purchaseStorage = purchaseStorage;
        }

        private int Cost
        {
            // The same Cost serves as the check in CanBuy, the debit in Buy and the shortfall in
            // OfferCurrencyPack.
            get { return Convert.ToInt32(Price.Value); }
        }

        private int Balance
        {
            get
            {
                // Only soft and hard currency have a balance; any other currency throws here, and
                // so do CanBuy and Buy.
                switch (Price.Currency)
                {
                    case CurrencyTypeEnum.Soft:
                        return UserProfileManager.Instance.CurrencySoft.TotalValue;
                    case CurrencyTypeEnum.Hard:
                        return UserProfileManager.Instance.CurrencyHard.TotalValue;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public override bool CanBuy()
        {
            // An equal balance is enough: 100 coins for a 100-coin item passes and leaves 0.
            return Balance >= Cost;
        }

        public override void Buy(Func<bool> onPaymentPassedSuccesfully)
        {
            // Start is registered even when the balance falls short; success is registered only
            // after the debit and the handler.
            AnalyticsServices.Instance.RegisterPurchaseStarted(this, new EventArgsGeneric<IPurchase> { SomeObject = this });

            if (!CanBuy())
            {
                OfferCurrencyPack();
                return;
            }

            // The debit comes before the handler, so the handler already sees the reduced balance.
            if (Price.Currency == CurrencyTypeEnum.Soft)
                UserProfileManager.Instance.ModifySoftCurrencyValue(-Cost);
            else
                UserProfileManager.Instance.ModifyHardCurrencyValue(-Cost);

            onPaymentPassedSuccesfully();

            AnalyticsServices.Instance.RegisterPurchaseSucceded(this, new EventArgsGeneric<IPurchase> { SomeObject = this });
        }

        private void OfferCurrencyPack()
        {
            // Packs are taken from the window of the currency that is short.
            var window = Price.Currency == CurrencyTypeEnum.Soft
                ? PurchaseWindowEnum.PTSoftCurrency
                : PurchaseWindowEnum.PTHardCurrency;
            var packs = _purchaseStorage.GetPurchasesByWindow(window);
            // Positive here, since CanBuy failed. With cost 250 and balance 100 the shortfall is
            // 150; with packs whose first contents are 100, 200 and 500, the 200 pack is offered.
            // A shortfall of 600 offers the last, most expensive pack. Only the first content of
            // each pack counts, and an empty window makes Last throw InvalidOperationException.
            int shortfall = Cost - Balance;
            var offer = packs.FirstOrDefault(p => p.Content[0].Value >= shortfall) ?? packs.Last();

            // When no popup is created, nothing is shown and nothing changes.
            var popup = UIManager.Instance.CreateNewUIElement<PopupNotEnough>(UIElementTypeEnum.PopupNotEnough);
            if (popup != null)
                popup.InitParams(this, offer);
        }
    }
}
