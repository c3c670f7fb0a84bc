/*
 * Main-menu test panel: wires named buttons to actions that load fixed levels, open popups, change
 * energy by one, switch to the map test scene or quit, and keeps the currency and energy labels in
 * step with the user profile. InitUIHandlers registers each handler in _ClickActions under its
 * button's GameObject name. PreInitAndSubscribe hooks FillUIElementsInfo to the profile's three
 * change events, and OnDestroy unhooks the same three. The level buttons each build a
 * CommandLoadLevel that differs only in the level number, always starting from the map in the
 * underground location. Update redraws the energy timer every frame and quits on Escape.
 */
using System.Collections;
using System.Globalization;
using Assets.Scripts.AppEngine.Engine;
using Assets.Scripts.AppEngine.Infrascructure.User;
using Assets.Scripts.Extensions;
using Assets.Scripts.GUI.Commands;
using Assets.Scripts.GUI.Map;
using Assets.Scripts.GUI.RootElements.Base;
using Assets.Scripts.Server.Commands;
using Assets.Scripts.Server.Levels;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.GUI.RootElements
{
    /// <summary>
    /// Main scene menu element.
    /// Temporary used for UI placement sake, levels selection, social stuff, etc.
    /// </summary>
    public class EQMainMenu : EQUIElement
    {
        /// <summary>
        /// Widgets assigned in the scene; within this class a button acts only if InitUIHandlers
        /// registers it, and the labels are written only by FillUIElementsInfo and Update.
        /// </summary>
        public UIButton _BtnAddHardCur;
        public UIButton _BtnAddSoftCur;
        public UIButton _BtnFacebook;
        public UIButton _BtnGear;
        public UIButton _BtnInApp;
        public UIButton _BtnLevelDiggingCollapse;
        public UIButton _BtnLevelDiggingSimple;
        public UIButton _BtnLevelDropping;
        public UIButton _BtnLevelCollectMatch;
        public UIButton _BtnLevelKillEnemies;
        public UIButton _BtnLevelIcedHumanoids;
        public UIButton _BtnLevelScoreSimple;
        public UIButton _BtnLevelScoreWithEmpties;
        public UIButton _BtnLevelScoreWithObstacles;
        public UIButton _BtnLevelSlime;
        public UIButton _BtnLevelPocket;
        public UIButton _BtnLevelOpenDoor;
        public UIButton _BtnLevelMoreObstacles;
        public UIButton _BtnEnergyInc;
        public UIButton _BtnEnergyDec;
        public UIButton _BtnLevelFreeFromPrison;
        public UIButton _BtnNewMapTEst;
        public UIButton _BtnOldMap;
        public UIButton _BtnPlayerInfo;
        public UIButton _BtnQuit;
        public UIButton _BtnSettings;
        public UIButton _BtnTestLevelUpPopup;
        public UIButton _BtnTestLoadingPopup;
        public UIButton _BtnTestPopupNotEnough;
        public UIToggle _CbRanger;
        public UIToggle _CbWarrior;
        public UILabel _LblEnergy;
        public UILabel _LblHardCurrency;
        public UILabel _LblSoftCurrency;
        public UILabel _LblEnergyTimer;
        public UIButton _BtnTestWinPopup;

        /// <summary>
        /// The key is the button's GameObject name, not the button object, so each registered
        /// button needs its own name for its handler to be found.
        /// </summary>
        protected override void InitUIHandlers()
        {
            _ClickActions.Add(_BtnLevelIcedHumanoids.name, LoadLevelIcedHumanoids);
            _ClickActions.Add(_BtnLevelDiggingCollapse.name, LoadLevelDiggingCollapse);
            _ClickActions.Add(_BtnLevelKillEnemies.name, LoadLevelKillEnemies);
            _ClickActions.Add(_BtnLevelScoreWithObstacles.name, LoadLevelScoreWithObstacles);
            _ClickActions.Add(_BtnLevelCollectMatch.name, LoadLeveFillPocket);
            _ClickActions.Add(_BtnLevelDropping.name, LoadLevelDropitem);
            _ClickActions.Add(_BtnLevelDiggingSimple.name, LoadLevelLevelDiggingSimple);
            _ClickActions.Add(_BtnLevelSlime.name, LoadLevelSlime);
            _ClickActions.Add(_BtnLevelPocket.name, LoadLevelPocket);
            _ClickActions.Add(_BtnLevelOpenDoor.name, LoadLevelOpenDoor);
            _ClickActions.Add(_BtnLevelMoreObstacles.name, LoadLevelMoreObstacles);
            _ClickActions.Add(_BtnLevelScoreWithEmpties.name, LoadLevelScoreWithEmpties);
            _ClickActions.Add(_BtnLevelScoreSimple.name, LoadLevelScoreSimple);
            _ClickActions.Add(_BtnLevelFreeFromPrison.name, LoadLevelFreeFromPrison);
            _ClickActions.Add(_BtnSettings.name, ShowSettingsPopup);
            _ClickActions.Add(_BtnGear.name, ShowGearPopup);
            _ClickActions.Add(_BtnInApp.name, ShowInappPopup);
            // Application.Quit is passed straight in as the handler; Unity ignores it when running
            // in the editor.
            _ClickActions.Add(_BtnQuit.name, Application.Quit);

            _ClickActions.Add(_BtnNewMapTEst.name, LoadNewMapScene);
            _ClickActions.Add(_BtnTestLevelUpPopup.name, ShowPopupLevelUp);
            _ClickActions.Add(_BtnTestWinPopup.name, ShowPopupWin);
            _ClickActions.Add(_BtnTestPopupNotEnough.name, ShowPopupNotEnough);
            _ClickActions.Add(_BtnEnergyInc.name, AddEnergy);
            _ClickActions.Add(_BtnEnergyDec.name, RemoveEnergy);
            
        }

        /// <summary>
        /// Takes one unit of energy via ModifyEnergy; any EnergyChanged the profile raises redraws
        /// _LblEnergy through the subscription made in PreInitAndSubscribe.
        /// </summary>
        void RemoveEnergy()
        {
            UserProfileManager.Instance.ModifyEnergy(-1, true);
        }

        void AddEnergy()
        {
            UserProfileManager.Instance.ModifyEnergy(1, true);
        }

        /// <summary>
        /// Test popups follow one pattern: a CommandCreateUIElement naming the popup type with this
        /// menu as second argument, run through TryExecute.
        /// </summary>
        void ShowPopupNotEnough()
        {
            var c = new CommandCreateUIElement(UIElementTypeEnum.PopupNotEnough, this);
            c.TryExecute();
        }

        void ShowPopupWin()
        {
            var c = new CommandCreateUIElement(UIElementTypeEnum.PopupWin, this);
            c.TryExecute();
        }

        void ShowPopupLevelUp()
        {
            var c = new CommandCreateUIElement(UIElementTypeEnum.PopupLevelUp, this);
            c.TryExecute();
        }

        /// <summary>
        /// The coroutine runs on this component, so Unity stops it if this GameObject is destroyed
        /// or deactivated before SceneLoader.LoadLevel finishes.
        /// </summary>
        void LoadNewMapScene()
        {
            StartCoroutine(SceneLoader.LoadLevel("Map_test"));

        }

        void ShowInappPopup()
        {
            var c = new CommandCreateUIElement(UIElementTypeEnum.PopupInApp, this);
            c.TryExecute();
        }

        /// <summary>
        /// Unlike the other popups, checks CanExecute itself and only then calls
        /// PerformExecuteRequest; when CanExecute is false nothing is shown.
        /// </summary>
        private void ShowGearPopup()
        {
            var c = new CommandCreateUIElement(UIElementTypeEnum.PopupGearShop, this);
            if (c.CanExecute())
                c.PerformExecuteRequest();
        }

        private void ShowSettingsPopup()
        {
            var c = new CommandCreateUIElement(UIElementTypeEnum.PopupSettings, this);
            c.TryExecute();
        }

        /// <summary>
        /// Coroutine that waits five seconds of scaled game time and then ends.
        /// </summary>
        public IEnumerator TestWaiter()
        {
            yield return new WaitForSeconds(5);
        }


        /// <summary>
        /// Copies the three profile totals into their labels; InvariantCulture keeps the digits and
        /// any decimal separator the same whatever the device locale. It handles all three change
        /// events, so every label refreshes even when only one value changed.
        /// </summary>
        protected override void FillUIElementsInfo()
        {
            _LblHardCurrency.text = UserProfileManager.Instance.CurrencyHard.TotalValue.ToString(CultureInfo.InvariantCulture);
            _LblSoftCurrency.text = UserProfileManager.Instance.CurrencySoft.TotalValue.ToString(CultureInfo.InvariantCulture);
            _LblEnergy.text =
                UserProfileManager.Instance.Energy.TotalValue.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Calls the base first, then subscribes; each += here is paired with a -= in OnDestroy,
        /// because the singleton's events would otherwise keep a reference to this menu after it is
        /// destroyed.
        /// </summary>
        protected override void PreInitAndSubscribe()
        {
            base.PreInitAndSubscribe();
            UserProfileManager.Instance.HardCurChanged += FillUIElementsInfo;
            UserProfileManager.Instance.SoftCurChanged += FillUIElementsInfo;
            UserProfileManager.Instance.EnergyChanged += FillUIElementsInfo;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Must remove exactly the handlers added in PreInitAndSubscribe; a handler left out
            // here stays subscribed after the menu is gone.
            UserProfileManager.Instance.HardCurChanged -= FillUIElementsInfo;
            UserProfileManager.Instance.SoftCurChanged -= FillUIElementsInfo;
            UserProfileManager.Instance.EnergyChanged -= FillUIElementsInfo;
        }

        /// <summary>
        /// Each level loader below builds the same command and varies only the LevelNumber: here
        /// 14, the others 2 through 13 and 15, all with LevelStartType.Map and
        /// LocationTypeEnum.Underground.
        /// </summary>
        void LoadLevelFreeFromPrison()
        {
            var c = new CommandLoadLevel(
              LevelsLoader.Instance,
              new LevelNumber(14),
              LevelStartType.Map,
              LocationTypeEnum.Underground);
            c.TryExecute();
        }
        void LoadLevelScoreSimple()
        {
            var c = new CommandLoadLevel(
              LevelsLoader.Instance,
              new LevelNumber(2),
              LevelStartType.Map,
              LocationTypeEnum.Underground);
            c.TryExecute();
        }

        void LoadLevelScoreWithEmpties()
        {
            var c = new CommandLoadLevel(
               LevelsLoader.Instance,
               new LevelNumber(3),
               LevelStartType.Map,
               LocationTypeEnum.Underground);
            c.TryExecute();
        }

        void LoadLevelSlime()
        {
            var c = new CommandLoadLevel(
               LevelsLoader.Instance,
               new LevelNumber(11),
               LevelStartType.Map,
               LocationTypeEnum.Underground);
            c.TryExecute();
        }

        void LoadLevelPocket()
        {
            var c = new CommandLoadLevel(
                LevelsLoader.Instance,
                new LevelNumber(10),
                LevelStartType.Map,
                LocationTypeEnum.Underground);
            c.TryExecute();
        }

        void LoadLevelOpenDoor()
        {
            var c = new CommandLoadLevel(
                LevelsLoader.Instance,
                new LevelNumber(13),
                LevelStartType.Map,
                LocationTypeEnum.Underground);
            c.TryExecute();
        }

        void LoadLevelMoreObstacles()
        {
            var c = new CommandLoadLevel(
               LevelsLoader.Instance,
               new LevelNumber(15),
               LevelStartType.Map,
               LocationTypeEnum.Underground);
            c.TryExecute();
        }

        void LoadLevelLevelDiggingSimple()
        {
            var c = new CommandLoadLevel(
                LevelsLoader.Instance,
                new LevelNumber(9),
                LevelStartType.Map,
                LocationTypeEnum.Underground);
            c.TryExecute();
        }

        void LoadLevelDropitem()
        {
            var c = new CommandLoadLevel(
                LevelsLoader.Instance,
                new LevelNumber(6),
                LevelStartType.Map,
                LocationTypeEnum.Underground);
            c.TryExecute();
        }

        /// <summary>
        /// Bound to _BtnLevelCollectMatch in InitUIHandlers, so that button loads level 5.
        /// </summary>
        void LoadLeveFillPocket()
        {
            var c = new CommandLoadLevel(
                LevelsLoader.Instance,
                new LevelNumber(5),
                LevelStartType.Map,
                LocationTypeEnum.Underground);
            c.TryExecute();
        }

        void LoadLevelScoreWithObstacles()
        {
            var c = new CommandLoadLevel(
                LevelsLoader.Instance,
                new LevelNumber(4),
                LevelStartType.Map,
                LocationTypeEnum.Underground);
            c.TryExecute();
        }

        void LoadLevelDiggingCollapse()
        {
            var c = new CommandLoadLevel(
                LevelsLoader.Instance,
                new LevelNumber(8),
                LevelStartType.Map,
                LocationTypeEnum.Underground);
            c.TryExecute();
        }

        void LoadLevelIcedHumanoids()
        {
            var c = new CommandLoadLevel(
                LevelsLoader.Instance,
                new LevelNumber(7),
                LevelStartType.Map,
                LocationTypeEnum.Underground);
            c.TryExecute();
        }

        void LoadLevelKillEnemies()
        {
            var c = new CommandLoadLevel(
                LevelsLoader.Instance,
                new LevelNumber(12),
                LevelStartType.Map,
                LocationTypeEnum.Underground);
            c.TryExecute();
        }

        /// <summary>
        /// Unity reports the Android back button as Escape, so back quits the app from this menu.
        /// The timer label is rewritten every frame from EnergyRestoreTimer.Instance.ToString(), so
        /// the countdown needs no change event.
        /// </summary>
        protected void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
                Application.Quit();

            _LblEnergyTimer.text = EnergyRestoreTimer.Instance.ToString();
            
        }


    }
}
