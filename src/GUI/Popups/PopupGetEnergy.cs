/*
 * Shows the player's current energy and the price of a full refill, and sells that refill through
 * the first purchase configured for the energy-recovery window. PreInitAndSubscribe caches the
 * purchase storage and subscribes to EnergyChanged, which OnDestroy removes again.
 * FillUIElementsInfo then fills the count and price labels. While energy is below the maximum,
 * Update shows the restore timer in _LblText. At the maximum, the refill button is disabled and
 * the text shows dashes.
 */
using System;
using System.Globalization;
using Assets.Scripts.AppEngine.Infrascructure.User;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.Server.Store;
using Assets.Scripts.Server.Store.Purchases;
using Assets.Scripts.Shared;

namespace Assets.Scripts.GUI.Popups
{
    public class PopupGetEnergy : PopupBase
    {
        public UIButton _BtnRefill;

        public UILabel _LblCountEnergy;

        public UILabel _LblCurrencyCount;

        public UILabel _LblText;

        public UISprite _SpriteCurrencyType;

        private IPurchaseStorage _purchaseStorage;

        protected override void InitUIHandlers()
        {
            base.InitUIHandlers();
            _ClickActions.Add(_BtnRefill.name, RefillEnergy);
        }

        protected override void PreInitAndSubscribe()
        {
            base.PreInitAndSubscribe();
            // The storage is cached here because FillUIElementsInfo and RefillEnergy both read it
            // later.
            _purchaseStorage = PurchaseStorage.Instance;
            // A popup opened at full energy starts with the refill disabled, because
            // OnEnergyRaised only runs on a later change.
            if (UserProfileManager.Instance.Energy.TotalValue == UserProfileManager.MaxEnergy)
            {
                _LblText.text = "------";
                _BtnRefill.isEnabled = false;
            }
            UserProfileManager.Instance.EnergyChanged += OnEnergyRaised;
        }

        private void OnEnergyRaised()
        {
            int energy = UserProfileManager.Instance.Energy.TotalValue;
            _LblCountEnergy.text = energy.ToString(CultureInfo.InvariantCulture);
            if (energy == UserProfileManager.MaxEnergy)
            {
                _LblText.text = "------";
                _BtnRefill.isEnabled = false;
            }
        }

        protected override void FillUIElementsInfo()
        {
            base.FillUIElementsInfo();
            _LblCountEnergy.text = UserProfileManager.Instance.Energy.TotalValue.ToString(CultureInfo.InvariantCulture);
            // Expects at least one purchase for the energy-recovery window; index zero is the only
            // one shown and bought.
            IPurchase purchase = _purchaseStorage.GetPurchasesByWindow(PurchaseWindowEnum.PTEnergyRecovery)[0];
            _SpriteCurrencyType.spriteName = UiConstants.UiCurrencySprites[purchase.Price.Currency];
            _LblCurrencyCount.text = purchase.Price.Value.ToString(CultureInfo.InvariantCulture);
        }

        private void RefillEnergy()
        {
            // The catch covers a failed purchase lookup and anything Buy throws before it returns,
            // and closes the popup instead of leaving it half-working.
            try
            {
                IPurchase currentPurchase = _purchaseStorage.GetPurchasesByWindow(PurchaseWindowEnum.PTEnergyRecovery)[0];
                currentPurchase.Buy(OnSuccess);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("Failed get energy purchase.Close popup.");
                Close();
            }
        }

        private bool OnSuccess()
        {
            // Tops energy up to 5 by restoring the difference; for example, 2 current energy
            // restores 5 - 2 = 3.
            UserProfileManager.Instance.RestoreEnergy(5 - UserProfileManager.Instance.Energy.TotalValue, true);
            _LblCountEnergy.text = UserProfileManager.Instance.Energy.TotalValue.ToString(CultureInfo.InvariantCulture);
            _BtnRefill.isEnabled = false;
            Close();
            return true;
        }

        private void Update()
        {
            // At full energy the dashes written elsewhere stay in place, so the timer does not
            // overwrite them each frame.
            if (UserProfileManager.Instance.Energy.TotalValue == UserProfileManager.MaxEnergy)
            {
                return;
            }
            _LblText.text = EnergyRestoreTimer.Instance.ToString();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            UserProfileManager.Instance.EnergyChanged -= OnEnergyRaised;
        }
    }
}
