/*
 * Map-scene HUD that shows hard currency, soft currency and energy, hides the energy restore timer
 * when energy equals UserProfileManager.MaxEnergy, and opens the shop, gear, settings and energy
 * popups or switches to the old map scene. It subscribes FillUIElementsInfo to the profile's three
 * change events in PreInitAndSubscribe and removes them in OnDestroy, so the labels follow the
 * profile while the map exists. SetAnchors pins five sprites to the edges of the first registered
 * UICamera. Update rewrites the timer text every frame, whether or not the label is active.
 */
using System.Globalization;
using Assets.Scripts.AppEngine.Engine;
using Assets.Scripts.AppEngine.Infrascructure.User;
using Assets.Scripts.Extensions;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.GUI.Popups;
using Assets.Scripts.GUI.RootElements.Base;
using Assets.Scripts.Server;

namespace Assets.Scripts.GUI.RootElements
{
    public class EQMap : EQUIElement
    {
        public UISprite _AnchorSpriteCoins;
        public UISprite _AnchorSpriteEnergy;
        public UISprite _AnchorSpriteGold;
        public UISprite _AnchorSpriteSettings;
        public UISprite _AnchorSpriteShop;
        public UIButton _BtnAddHardCur;
        public UIButton _BtnAddSoftCur;
        public UIButton _BtnFacebook;
        public UIButton _BtnGear;
        public UIButton _BtnGetEnergy;
        public UIButton _BtnInApp;
        public UIButton _BtnOldMap;
        public UIButton _BtnSettings;
        public UILabel _LblEnergy;
        public UILabel _LblEnergyTimer;
        public UILabel _LblHardCurrency;
        public UILabel _LblSoftCurrency;

        /// <summary>
        /// Soft and hard currency go through ToCommaString, while energy is formatted with
        /// InvariantCulture.
        /// </summary>
        protected override void FillUIElementsInfo()
        {
            _LblHardCurrency.text = UserProfileManager.Instance.CurrencyHard.TotalValue.ToCommaString();
            _LblSoftCurrency.text = UserProfileManager.Instance.CurrencySoft.TotalValue.ToCommaString();

            _LblEnergy.text =
                UserProfileManager.Instance.Energy.TotalValue.ToString(CultureInfo.InvariantCulture);

            // Only exact equality with MaxEnergy hides the timer; any other value, including one
            // above the maximum, shows it.
            if (UserProfileManager.Instance.Energy.TotalValue == UserProfileManager.MaxEnergy)
            {
                NGUITools.SetActive(_LblEnergyTimer.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(_LblEnergyTimer.gameObject, true);
            }
        }

        protected override void PreInitAndSubscribe()
        {
            base.PreInitAndSubscribe();
            UserProfileManager.Instance.HardCurChanged += FillUIElementsInfo;
            UserProfileManager.Instance.SoftCurChanged += FillUIElementsInfo;
            UserProfileManager.Instance.EnergyChanged += FillUIElementsInfo;
        }

        protected override void InitUIHandlers()
        {
            _ClickActions.Add(_BtnSettings.name, ShowSettingsPopup);
            _ClickActions.Add(_BtnGear.name, ShowGearPopup);
            _ClickActions.Add(_BtnAddSoftCur.name, OpenInAppSoftCurrencyTab);
            _ClickActions.Add(_BtnAddHardCur.name, OpenInAppHardCurrencyTab);
            _ClickActions.Add(_BtnGetEnergy.name, ShowEnergyPopup);
            _ClickActions.Add(_BtnOldMap.name, ShowOldMap);
        }

        /// <summary>
        /// Each anchor Set takes a relative position on the container (0 is left or bottom, 0.5 is
        /// centre, 1 is right or top) plus a pixel offset. Coins, for example, spans 12 to 124 px
        /// from the left edge, 112 wide, and -125 to -13 from the top, 112 high. This needs at
        /// least one UICamera in UICamera.list.
        /// </summary>
        protected override void SetAnchors()
        {
            var anchorContainer = UICamera.list[0].gameObject;

            _AnchorSpriteCoins.leftAnchor.Set(anchorContainer.transform, 0f, 12f);
            _AnchorSpriteCoins.rightAnchor.Set(anchorContainer.transform, 0f, 124f);
            _AnchorSpriteCoins.bottomAnchor.Set(anchorContainer.transform, 1f, -125f);
            _AnchorSpriteCoins.topAnchor.Set(anchorContainer.transform, 1f, -13f);
            _AnchorSpriteCoins.ResetAndUpdateAnchors();

            // Gold is placed relative to the horizontal centre, running from 140 to 15 px left of
            // it, 125 wide.
            _AnchorSpriteGold.leftAnchor.Set(anchorContainer.transform, 0.5f, -140f);
            _AnchorSpriteGold.rightAnchor.Set(anchorContainer.transform, 0.5f, -15f);
            _AnchorSpriteGold.bottomAnchor.Set(anchorContainer.transform, 1f, -131f);
            _AnchorSpriteGold.topAnchor.Set(anchorContainer.transform, 1f, -7f);
            _AnchorSpriteGold.ResetAndUpdateAnchors();

            // Energy sits 222 to 269 px in from the right edge, a 47 px wide strip at the same
            // height as gold.
            _AnchorSpriteEnergy.leftAnchor.Set(anchorContainer.transform, 1f, -269f);
            _AnchorSpriteEnergy.rightAnchor.Set(anchorContainer.transform, 1f, -222f);
            _AnchorSpriteEnergy.bottomAnchor.Set(anchorContainer.transform, 1f, -131f);
            _AnchorSpriteEnergy.topAnchor.Set(anchorContainer.transform, 1f, -7f);
            _AnchorSpriteEnergy.ResetAndUpdateAnchors();

            // Settings and shop share the band 242 to 378 px above the bottom edge; settings sits
            // near the left side and shop near the right.
            _AnchorSpriteSettings.leftAnchor.Set(anchorContainer.transform, 0f, 38f);
            _AnchorSpriteSettings.rightAnchor.Set(anchorContainer.transform, 0f, 173f);
            _AnchorSpriteSettings.bottomAnchor.Set(anchorContainer.transform, 0f, 242f);
            _AnchorSpriteSettings.topAnchor.Set(anchorContainer.transform, 0f, 378f);
            _AnchorSpriteSettings.ResetAndUpdateAnchors();

            _AnchorSpriteShop.leftAnchor.Set(anchorContainer.transform, 1f, -169f);
            _AnchorSpriteShop.rightAnchor.Set(anchorContainer.transform, 1f, -35f);
            _AnchorSpriteShop.bottomAnchor.Set(anchorContainer.transform, 0f, 242f);
            _AnchorSpriteShop.topAnchor.Set(anchorContainer.transform, 0f, 378f);
            _AnchorSpriteShop.ResetAndUpdateAnchors();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            UserProfileManager.Instance.HardCurChanged -= FillUIElementsInfo;
            UserProfileManager.Instance.SoftCurChanged -= FillUIElementsInfo;
            UserProfileManager.Instance.EnergyChanged -= FillUIElementsInfo;
        }

        /// <summary>
        /// Both currency shortcuts first check InternetReachabilityController.IsShowNeeded; when it
        /// is set, only the not-reachable popup opens and the shop is skipped. Otherwise the in-app
        /// popup is created with null as its second argument and switched to the matching tab.
        /// </summary>
        void OpenInAppHardCurrencyTab()
        {
            if (InternetReachabilityController.IsShowNeeded)
            {
                UIManager.Instance.CreateNewUIElement<PopupEmpty>(UIElementTypeEnum.PopupInternetNotReachable, this);
                return;
            }

            var p = UIManager.Instance.CreateNewUIElement<PopupInApp>(UIElementTypeEnum.PopupInApp, null);
            p.OpenTab(InAppTabType.CurrencyHard);
        }

        void OpenInAppSoftCurrencyTab()
        {
            if (InternetReachabilityController.IsShowNeeded)
            {
                UIManager.Instance.CreateNewUIElement<PopupEmpty>(UIElementTypeEnum.PopupInternetNotReachable, this);
                return;
            }

            var p = UIManager.Instance.CreateNewUIElement<PopupInApp>(UIElementTypeEnum.PopupInApp, null);
            p.OpenTab(InAppTabType.CurrencySoft);
        }

        void ShowOldMap()
        {
            StartCoroutine(SceneLoader.LoadLevel("MapOld"));
        }

        /// <summary>
        /// The inventory tab is picked only when CreateNewUIElement returned a popup.
        /// </summary>
        private void ShowGearPopup()
        {
            var p = UIManager.Instance.CreateNewUIElement<PopupGear>(UIElementTypeEnum.PopupGearShop, this);
            if (p != null)
            {
                p.PickTabInventory();
            }
        }

        private void ShowSettingsPopup()
        {
            UIManager.Instance.CreateNewUIElement<EQUIElement>(UIElementTypeEnum.PopupSettings, this);
        }

        void ShowEnergyPopup()
        {
            UIManager.Instance.CreateNewUIElement<EQUIElement>(UIElementTypeEnum.PopupGetEnergy, this);
        }

        protected void Update()
        {
            _LblEnergyTimer.text = EnergyRestoreTimer.Instance.ToString();
        }

        /// <summary>
        /// Runs on each enable, so the old-map button is shown only while
        /// GlobalLevelOptions.UseExternalGridFiller is false; the null check lets the map run with
        /// that field left unassigned.
        /// </summary>
        protected void OnEnable()
        {
            if (_BtnOldMap != null)
            {
                _BtnOldMap.gameObject.SetActive(!Levels.GameData.Instance.GlobalLevelOptions.UseExternalGridFiller);
            }
        }
    }
}
