/*
 * Popup offering a hard-currency reward. Initparams stores the amount and shows it
 * comma-formatted. The accept button, registered in InitUIHandlers under its object name, closes
 * the popup and then credits that amount to the user profile.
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

	/// <summary>
	/// The PopupFirstPass.
	/// </summary>
	public class PopupFirstPass : PopupBase
	{
		public UIButton       _BtnAccept;
		public UILabel        _LblCountHardCurrency;

		private int countHardCurrency;

		public PopupFirstPass(): base()
		{
		}

		protected override void InitUIHandlers ()
		{
			base.InitUIHandlers ();

			_ClickActions.Add(_BtnAccept.name, new Action(AcceptRewards));
		}

		private void AcceptRewards ()
		{
			Close();
			UserProfileManager.Instance.ModifyHardCurrencyValue(countHardCurrency);
		}

		/// <summary>
		/// Must be called before accept; otherwise the stored amount stays 0.
		/// </summary>
		public void Initparams(int countHardCurrency)
		{
			this.countHardCurrency = countHardCurrency;
			_LblCountHardCurrency.text = countHardCurrency.ToCommaString();
		}
	}
}
