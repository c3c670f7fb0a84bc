/*
 * Pause menu shown during a level: it pauses gameplay while open and unpauses on Close. It shows
 * the hero's name, level and experience progress plus the current level number, and dresses the
 * mannequin in the hero's gear. Its buttons go back to the map, restart the level (or ask for
 * energy first), open settings as a child popup, or continue. The hero and balance service are
 * cached in PreInitAndSubscribe, and FillUIElementsInfo and TurnOnActivePlayer both read them.
 */
using Assets.Scripts.AppEngine.Infrascructure.Balance;
using Assets.Scripts.AppEngine.Infrascructure.Balance.Base.Interfaces;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GUI.Commands;
using Assets.Scripts.Levels;
using Assets.Scripts.Server.Commands;
using Assets.Scripts.Server.Levels;
using Assets.Scripts.Shared;
using System.Globalization;
using Assets.Scripts.Extensions;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.GUI.Map;
using Assets.Scripts.GUI.RootElements.Base;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Navigation;
using Assets.Scripts.Navigation.Scenes.Map;

namespace Assets.Scripts.GUI.Popups
{
    public class PopupPause : PopupBaseHasMannequin
    {
        public UIButton BtnContinueGame;
        public UIButton BtnGearShop;
        public UIButton BtnGoToMap;
        public UIButton BtnRestartLevel;
        public UIButton BtnScoreTable;
        public UIButton BtnSettings;
        public UILabel _LblExp;
        public UILabel _LblGameLevel;
        public UILabel _LblPlayerLevel;
        public UILabel _LblPlayerName;
        public UIProgressBar _pbHeroExp;

        private IGameBalanceDataService _gameBalanceDataService;
        private IHeroInfo _hero;

        /// <summary>
        /// Sets the view area the mannequin base class uses when placing the hero model for this
        /// popup.
        /// </summary>
        private PopupPause()
        {
            _MannequinViewArea = MannequinViewArea.PopupPause;
        }

        private void ShowSettingsPopup()
        {
            // Settings opens as a child of this popup, and the mannequins are taken down while it
            // is in front.
            CommandHelper.TryExecute(new CommandCreateUIElement(UIElementTypeEnum.PopupSettings, this));
            RemoveMannequins();
        }

        private void RestartLevelClickHandler()
        {
            // Without enough to play a level, the energy popup opens instead and nothing reloads.
            if (!Helper.IsCanPlayLevel())
            {
                UIManager.Instance.CreateNewUIElement<PopupGetEnergy>(UIElementTypeEnum.PopupGetEnergy);
                return;
            }
            // Reloads the same level number and location with the Restart start type.
            CommandHelper.TryExecute(new CommandLoadLevel(LevelsLoader.Instance, GameData.LevelNumber, LevelStartType.Restart, GameData.LocationType));
        }

        protected override void PreInitAndSubscribe()
        {
            base.PreInitAndSubscribe();
            GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.Pause(true);

            _hero = RepositoryHeroes.Instance.CurrentHero;
            _gameBalanceDataService = GameBalanceManager.Instance;
        }

        protected override void InitUIHandlers()
        {
            base.InitUIHandlers();

            _ClickActions.Add(BtnGoToMap.name, LoadMapSceneClickHandler);
            _ClickActions.Add(BtnContinueGame.name, Close);
            _ClickActions.Add(BtnRestartLevel.name, RestartLevelClickHandler);
            _ClickActions.Add(BtnSettings.name, ShowSettingsPopup);
        }

        private void LoadMapSceneClickHandler()
        {
            // Mannequins are removed before navigating to the map centred on the current level
            // number.
            RemoveMannequins();
            NavigationService.Navigate(new MapNavigationArgs(GameData.LevelNumber));
        }

        protected override void FillUIElementsInfo()
        {
            base.FillUIElementsInfo();

            _LblPlayerLevel.text = _hero.Level.ToString(CultureInfo.InvariantCulture);
            _LblPlayerName.text = _hero.Name;
            _LblGameLevel.text = GameData.LevelNumber.RealNumber.ToString(CultureInfo.InvariantCulture);

            // A result of 0 shows only the raw experience and leaves the progress bar untouched,
            // which also avoids dividing by zero. For example, 250 xp of 1000 gives a bar value of
            // 0.25.
            int expToNewLvl = _gameBalanceDataService.GetExpCountToNextLevel(_hero.Level);

            if (expToNewLvl != 0)
            {
                _LblExp.text = _hero.Xp.ToCommaString() + "/" + expToNewLvl.ToCommaString();
                _pbHeroExp.value = (float)_hero.Xp / expToNewLvl;
            }
            else
            {
                _LblExp.text = _hero.Xp.ToCommaString();
            }
        }

        protected override void TurnOnActivePlayer(IObjectStorage<PuzzleGameObject> objectStorage, PlayerRoleEnum playerRole, MannequinViewArea viewArea)
        {
            base.TurnOnActivePlayer(objectStorage, playerRole, viewArea);
            // The current hero's gear is converted to equipment identifiers and applied to the
            // animated player object for this role.
            var equipmentIdentifiers = _hero.GearSet.ToEquipmentIdentifierStructCollection();
            var hero = objectStorage.GetAnimatedPlayerObject(playerRole, true);
            hero.SetTestEquipmentIdentifiers(equipmentIdentifiers);
        }

        public override void Close()
        {
            // Unpauses after the base close, undoing the Pause(true) from PreInitAndSubscribe.
            base.Close();
            GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.Pause(false);
        }
    }
}
