/*
 * Shows the briefing for the current level before play, with its number, objective, type and
 * earned stars. Pressing the start button closes the popup, unpauses and fills the grid, and then
 * activates the game, waiting for any tutorials to finish first. It spends one energy and reports
 * the level start to analytics. Closing the popup any other way goes through the overridden Close,
 * which also navigates back to the map for the current level.
 */
using System.Collections.Generic;
using System.Globalization;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.AppEngine.Infrascructure.User;
using Assets.Scripts.AppEngine.PlatformServices;
using Assets.Scripts.Extensions;
using Assets.Scripts.GUI.Map;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.InternalTests;
using Assets.Scripts.Levels;
using Assets.Scripts.Levels.Progress;
using System.Linq;
using Assets.Scripts.Navigation;
using Assets.Scripts.Navigation.Scenes.Map;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.GUI.Popups
{
    public class PopupLoadout : PopupBase
    {
        private const string StarSpriteName1 = "spriteStar1";
        private const string StarSpriteName2 = "spriteStar2";
        private const string StarSpriteName3 = "spriteStar3";

        public UIButton _BtnStartGame;
        public UILabel _LblLevelNumber;
        public UILabel _LblLevelType;
        public UILabel _LblTarget;
        public UISprite _SpriteLevelType;

        private GamePlayManager<PuzzleGameObject, ActionAreaGameObject> _gamePlayManager;
        private Levels.LevelGamePlayConfig.Infrastructure.ILevelGamePlayInfo<PuzzleGameObject, ActionAreaGameObject> _levelInfo;
        private Levels.LevelGamePlayConfig.Infrastructure.ILevelObjectivePack<PuzzleGameObject, ActionAreaGameObject> _objectivePack;
        private bool _firstUpdatePassed;
        private static readonly string[] ArrayOfWordsForPlayBtn = { "Play!", "Fight!", "Hack!", "Aaahh!", "Slash" };

        private readonly List<UISprite> _spriteStars = new List<UISprite>();

        protected override void PreInitAndSubscribe()
        {
            base.PreInitAndSubscribe();

            _gamePlayManager = GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance;
            _levelInfo = _gamePlayManager.LevelGamePlayInfo;
            _objectivePack = _levelInfo.ObjectivesPack;

            // List order decides which stars light up: index 0 is the first star.
            _spriteStars.Add(gameObject.GetComponentByTypeAndName<UISprite>(StarSpriteName1));
            _spriteStars.Add(gameObject.GetComponentByTypeAndName<UISprite>(StarSpriteName2));
            _spriteStars.Add(gameObject.GetComponentByTypeAndName<UISprite>(StarSpriteName3));
        }

        protected override void InitUIHandlers()
        {
            base.InitUIHandlers();
            _ClickActions.Add(_BtnStartGame.name, StartLevel);
        }

        protected override void FillUIElementsInfo()
        {
            // When the external grid filler is off, the labels and stars are left as the prefab
            // defines them.
            if (!GameData.Instance.GlobalLevelOptions.UseExternalGridFiller)
            {
                return;
            }
            _BtnStartGame.GetComponentInChildren<UILabel>().text = ArrayOfWordsForPlayBtn.GetRandomMember();
            _LblTarget.text = _objectivePack.MainObjectiveDescription;

            var primaryObjective = _objectivePack.PrimaryObjective.PrimaryObjectiveType;

            _LblLevelType.text = primaryObjective.GetAttribute<InfoAttribute>().Text;
            _SpriteLevelType.spriteName = UiConstants.GetUiLevelTypeSprites(primaryObjective);
            _LblLevelNumber.GetComponentInChildren<UILabel>().text = GameData.LevelNumber.RealNumber.ToString(CultureInfo.InvariantCulture);

            // Stars come from saved progress indexed by the level's LevelIndex, while the label
            // shows RealNumber.
            int countStars = LevelsProgressStorage.Instance.LevelsProgress[GameData.LevelNumber.LevelIndex].Stars;
            SetStars(countStars);
        }
        public override void Close()
        {
            base.Close();
            NavigationService.Navigate(new MapNavigationArgs(GameData.LevelNumber));
        }

        /// <summary>
        /// The shown event is sent once, on the first frame, rather than when the popup is created.
        /// </summary>
        protected void Update()
        {
            if (!_firstUpdatePassed)
            {
                _firstUpdatePassed = true;
                AnalyticsServices.Instance.RegisterPopupLoadoutShown();
            }
        }
        private void StartLevel()
        {
            // Calls base.Close directly so the overridden Close does not navigate to the map while
            // the level is starting.
            base.Close();
            _gamePlayManager.Pause(false);

            // Uses the same option as FillUIElementsInfo to choose between the manager's grid fill
            // and the test loader.
            if (GameData.Instance.GlobalLevelOptions.UseExternalGridFiller)
            {
                _gamePlayManager.FillGrid();
            }
            else
            {
                TestLevelLoad.FillGrid(_gamePlayManager);
            }
            var collectionUiElementsType = _levelInfo.Tutorials;
            // With tutorials, ActivateGame waits until AllTulorialsLearned fires. Without them,
            // the game activates at once.
            if (collectionUiElementsType != null && collectionUiElementsType.Any())
            {
                var tutorialsLearnedAction = new TutorialQueue(collectionUiElementsType);
                tutorialsLearnedAction.AllTulorialsLearned += () => _gamePlayManager.ActivateGame();
                tutorialsLearnedAction.Start();
            }
            else
            {
                _gamePlayManager.ActivateGame();
            }
            // Energy is charged and analytics logged right after activation is requested, whether
            // or not tutorials are still running.
            UserProfileManager.Instance.ModifyEnergy(-1, true);
            AnalyticsServices.Instance.RegisterLevelStarted();
        }

        private void SetStars(int countStars)
        {
            foreach (UISprite spriteStar in _spriteStars)
            {
                // Skips stars at index countStars and above; for example, 2 stars lights indexes 0
                // and 1 and leaves index 2.
                if (_spriteStars.IndexOf(spriteStar) >= countStars)
                {
                    continue;
                }

                GameObject starEnabled = UIManager.Instance.InstantiateUiElement(UIElementTypeEnum.StarActive, spriteStar.gameObject);
                ParticleSystem[] childParticle = starEnabled.GetComponentsInChildren<ParticleSystem>();
                foreach (ParticleSystem particleSystem in childParticle)
                {
                    particleSystem.gameObject.SetActive(false);
                }
            }
        }
    }
}
