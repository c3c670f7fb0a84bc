/*
 * Popup shown with the rewards for completing five levels. InitParams keeps the soft and hard
 * currency amounts and displays them along with the experience. The accept button closes the popup
 * and then credits both currencies to the user profile. Experience is only displayed here; nothing
 * in this class grants it.
 */
using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.AppEngine.Infrascructure.User;
using Assets.Scripts.Extensions;
using Assets.Scripts.Game;
using Assets.Scripts.GameObjects;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;

namespace Assets.Scripts.GUI.Popups
{
	using System;
	using System.Globalization;

	/// <summary>
	/// The PopupFiveLevelsCompleted.
	/// </summary>
	public class PopupFiveLevelsCompleted : PopupBase
	{
		public UIButton       _BtnAcceptRewards;
		public UILabel        _LblCurrencyHard;
		public UILabel        _LblCurrencySoft;
		public UILabel        _LblExp;
		public UILabel        _LblHeroRole;

		private int countCurrencyHard;
		private int countCurrencySoft;

		public PopupFiveLevelsCompleted(): base()
		{
		}

		protected override void InitUIHandlers ()
		{
			base.InitUIHandlers ();

			_ClickActions.Add(_BtnAcceptRewards.name, new Action(AcceptRewards));
		}

		private void AcceptRewards()
		{
			Close();

			// Credited after Close, from the amounts last passed to InitParams, or 0 if it was
			// never called.
			UserProfileManager.Instance.ModifySoftCurrencyValue(countCurrencySoft);
			UserProfileManager.Instance.ModifyHardCurrencyValue(countCurrencyHard);
		}

		public void InitParams(int countCurrencySoft, int countCurrencyHard, int countXp)
		{
			this.countCurrencySoft = countCurrencySoft;
			this.countCurrencyHard = countCurrencyHard;
			_LblCurrencySoft.text = countCurrencySoft.ToCommaString();
			_LblCurrencyHard.text = countCurrencyHard.ToCommaString();
			_LblExp.text = countXp.ToString(CultureInfo.InvariantCulture);
		}
	}
}
