/*
 * Confirms selling a piece of gear. InitParams stores the gear and the player's gear repository
 * and shows the sale price. The yes button removes the gear, runs the sell command, records the
 * sold gear, syncs the repository and closes. On closing, a PopupGear parent is switched back to
 * its inventory view.
 */
using System.Globalization;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.AppEngine.Infrascructure.Storages.Base;
using Assets.Scripts.Audio;
using Assets.Scripts.GUI.Commands;
using Assets.Scripts.GUI.RootElements.Base;
using Assets.Scripts.AppEngine.Helpers;
using Assets.Scripts.Shared;

namespace Assets.Scripts.GUI.Popups
{
    public class PopupSellGear : PopupBase
    {
        public UIButton _BtnYes;
        public UILabel _LblCurrencyCount;
        public UISprite _SpriteCurrency;
        private IGearInfo _gearToCell;
        private BaseRepositoryServerSynced<EntityGear> _repositoryGearPlayer;

        protected override void InitUIHandlers()
        {
            base.InitUIHandlers();

            _ClickActions.Add(_BtnYes.name, Sell);
        }

        public override void Close()
        {
            base.Close();

            PopupGear parentPopup = Parent as PopupGear;
            if (parentPopup != null)
            {
                parentPopup.SwitchToInventoryUI();
            }
        }

        private void Sell()
        {
            // InitParams must have run first. The later cast needs the passed repository to be a
            // RepositoryGearPlayer and the gear to be an EntityGear; otherwise an
            // InvalidCastException is thrown at that step.
            _repositoryGearPlayer.RemoveById(_gearToCell.ID);
            var command = new CommandSellGear(_gearToCell);
            CommandHelper.TryExecute(command);

            ((RepositoryGearPlayer)(object)_repositoryGearPlayer).AddSelledGear((EntityGear)_gearToCell);
            HelperDataSync.SyncRepositoryGearPlayer();

            Close();
        }

        public void InitParams(IGearInfo gearToCell, BaseRepositoryServerSynced<EntityGear> repositoryGearPlayer)
        {
            _gearToCell = gearToCell;
            _repositoryGearPlayer = repositoryGearPlayer;

            _LblCurrencyCount.text = _gearToCell.CurrencyCount.ToString(CultureInfo.InvariantCulture);
            _SpriteCurrency.spriteName = UiConstants.UiCurrencySprites[_gearToCell.CurrencyType];
        }
    }
}
