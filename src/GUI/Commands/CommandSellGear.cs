/*
 * A command that credits the user's profile with the gear's sale value, in the gear's own
 * currency, when the gear is sold.
 */
using System;
using Assets.Scripts.AppEngine.Infrascructure.User;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;

namespace Assets.Scripts.GUI.Commands
{
	public class CommandSellGear : CommandBase
	{
		private readonly ITradable _tradableGear;

		public CommandSellGear(ITradable tradableGear)
		{
			_tradableGear = tradableGear;
		}

		protected override void RunExecutePart()
		{
			switch (_tradableGear.CurrencyType)
			{
				case CurrencyTypeEnum.Soft:
					UserProfileManager.Instance.ModifySoftCurrencyValue(_tradableGear.CurrencyCount);
					break;
				case CurrencyTypeEnum.Hard:
					UserProfileManager.Instance.ModifyHardCurrencyValue(_tradableGear.CurrencyCount);
					break;
				default:
					// A currency other than Soft or Hard throws here before any balance is
					// changed.
					throw new ArgumentOutOfRangeException();
			}
		}

		protected override bool Validate(out bool canExecuteFlag)
		{
			// A null gear fails validation.
			canExecuteFlag = null != _tradableGear;
			return canExecuteFlag;
		}
	}
}
