/*
 * A store row that shows a purchase's price and the amount its first content entry grants. Its buy
 * button starts the purchase, and on success that amount is added to the hard or soft balance.
 */
using System;
using Assets.Scripts.AppEngine.Infrascructure.User;
using Assets.Scripts.Extensions;
using Assets.Scripts.GUI.RootElements.Base;
using Assets.Scripts.Server.Store.Purchases;

namespace Assets.Scripts.GUI.Elements
{
	public class EQUIPurchaseCurrencyItem : EQUIElement
	{
		public UIButton _BtnBuy;
		public UILabel _LblCountCurrency;
		public UILabel _LblPrice;

		private IPurchase _targetPurchase;

		private void Buy()
		{
			// The balance is credited in OnSuccess, which is passed to the purchase as its
			// callback.
			_targetPurchase.Buy(OnSuccess);
		}

		private bool OnSuccess()
		{
			// Only the first content entry is applied, the same entry whose value the label shows.
			var purchaseContent = _targetPurchase.Content[0];

			switch (purchaseContent.TypeAsEnum())
			{
				case PurchaseInternalTypeEnum.PITHardCurrency:
					UserProfileManager.Instance.ModifyHardCurrencyValue(purchaseContent.Value);
					break;
				case PurchaseInternalTypeEnum.PITSoftCurrency:
					UserProfileManager.Instance.ModifySoftCurrencyValue(purchaseContent.Value);
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			return true;
		}

		protected override void InitUIHandlers()
		{
			_ClickActions.Add(_BtnBuy.name, Buy);
		}

		public void SetPurchaseDependencies(IPurchase purchase)
		{
			_targetPurchase = purchase;

			// The price is formatted as currency with two decimals in the current culture.
			_LblPrice.text = purchase.Price.Value.ToString("c2");
			_LblCountCurrency.text = purchase.Content[0].Value.ToCommaString();
		}
	}
}
