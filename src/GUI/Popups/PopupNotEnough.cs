/*
 * Offers to buy more of a currency the player lacks. InitParams must run first: it stores the
 * offer to buy and fills the labels from the currency of the purchase that could not be paid. The
 * buy button starts that offer. On success, the first content item is credited as hard or soft
 * currency and the popup closes.
 */
using Assets.Scripts.AppEngine.Infrascructure.User;
using Assets.Scripts.Extensions;
using Assets.Scripts.Server.Store.Purchases;
using Assets.Scripts.Shared;
using System;
using UnityEngine;

namespace Assets.Scripts.GUI.Popups
{
    public class PopupNotEnough : PopupBase
    {
        public UIButton _BtnBuy;
        public UILabel _LblCost;
        public UILabel _LblCurrencyCount;
        public UILabel _LblMessage;
        public UILabel _LblTitle;
        public UISprite _SpriteCurrency;
        public UISprite _SpriteCurrencyDecor;

        private IPurchase _purchaseCalculated;

        protected override void InitUIHandlers()
        {
            base.InitUIHandlers();
            _ClickActions.Add(_BtnBuy.name, CallCommandBuyInApp);
        }

        private void CallCommandBuyInApp()
        {
            // Pressing buy before InitParams has supplied an offer throws instead of buying.
            if (_purchaseCalculated == null)
            {
                throw new UnityException("Target inapp hadn't been found");
            }
            _purchaseCalculated.Buy(OnSuccess);
        }

        private bool OnSuccess()
        {
            // Only the first content item is credited; any other type throws before the popup
            // closes.
            var purchaseConcent = _purchaseCalculated.Content[0];
            switch (purchaseConcent.TypeAsEnum())
            {
                case PurchaseInternalTypeEnum.PITHardCurrency:
                    UserProfileManager.Instance.ModifyHardCurrencyValue(purchaseConcent.Value);
                    break;

                case PurchaseInternalTypeEnum.PITSoftCurrency:
                    UserProfileManager.Instance.ModifySoftCurrencyValue(purchaseConcent.Value);
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
            Close();
            return true;
        }

        public void InitParams(IPurchase purchaseTryBying, IPurchase purchaseCalculated)
        {
            _purchaseCalculated = purchaseCalculated;

            CurrencyTypeEnum type = purchaseTryBying.Price.Currency;
            _SpriteCurrencyDecor.spriteName = UiConstants.UiCurrencySprites[type];
            // Appends the currency name to the label's existing prefab text instead of replacing
            // it.
            _LblMessage.text += UiConstants.UiCurrencyTitleStrings[type];
            _LblTitle.text += UiConstants.UiCurrencyTitleStrings[type];
            _SpriteCurrency.spriteName = UiConstants.UiCurrencySprites[type];
            _LblCurrencyCount.text = purchaseCalculated.Content[0].Value.ToCommaString();
            // "c2" formats as currency with two decimals in the current culture.
            _LblCost.text = purchaseCalculated.Price.Value.ToString("c2");
        }

    }
}
