/*
 * Runs the results popup shown when a level ends. PreInitAndSubscribe pauses gameplay, caches the
 * objective pack, the balance service and the level-process service, and writes the soft-currency
 * reward. FillUIElementsInfo depends on those cached services to show the hero level, the level
 * number and the starting XP bar. StartSoundAndAnimations counts the score and XP up at the same
 * time, then opens the level-up popup if finishing the level raised the hero level. The restart,
 * gear-shop and map buttons are wired by button name, and Close returns to the map at the current
 * level.
 */
using System;
using System.Collections;
using System.Globalization;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.AppEngine.Infrascructure.Balance;
using Assets.Scripts.AppEngine.Infrascructure.Balance.Base.Interfaces;
using Assets.Scripts.AppEngine.PlatformServices;
using Assets.Scripts.Audio;
using Assets.Scripts.Configuration.UnitAbilities;
using Assets.Scripts.Extensions;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.GUI.Map;
using Assets.Scripts.Navigation;
using Assets.Scripts.Navigation.Scenes.Map;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.Levels;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Levels.Progress;
using Assets.Scripts.GUI.Commands;
using Assets.Scripts.Server.Commands;
using Assets.Scripts.Server.Levels;
using Assets.Scripts.Shared;
using UnityEngine;
using AnalyticsServices = Assets.Scripts.AppEngine.PlatformServices.AnalyticsServices;

namespace Assets.Scripts.GUI.Popups
{
    /// <summary>
    /// Base results popup. The win popup overrides the animation sequence, Close and the map
    /// handler.
    /// </summary>
    public class PopupGameResult : PopupBase
    {
        public UIButton _BtnGearShop;
        public UIButton _BtnGoToMap;
        public UIButton _BtnRestart;
        public UILabel _LblHardCurrency;
        public UILabel _LblHeroLevel;
        public UILabel _LblLevelNumber;
        public UILabel _LblPercentXP;
        public UILabel _LblScore;
        public UILabel _LblSoftCurrency;
        public UIProgressBar _PbPlayerXP;
        public AudioClip _SoundXpProgressBarIteration;
        /// <summary>
        /// Assigned in PreInitAndSubscribe and null before it runs. The win subclass reads
        /// _ServiceLevelProcess right after calling base.
        /// </summary>
        protected IGameBalanceDataService _GameBalanceDataService;
        protected IServiceLevelProcess _ServiceLevelProcess;
        private ILevelObjectivePack<PuzzleGameObject, ActionAreaGameObject> _objectivePack;

        /// <summary>
        /// Re-reads the options from the gameplay manager's level process on every access. Values
        /// written through it, such as HeroLevel after a level-up, are seen by later reads.
        /// </summary>
        protected GameResultOptions GameResultOptions
        {
            get { return GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.ServiceLevelProcess.GameResultOptions; }
        }

        private void ShowGearPopup()
        {
            PopupGear gearPopup = UIManager.Instance.CreateNewUIElement<PopupGear>(UIElementTypeEnum.PopupGearShop, this);
            // When creation returns null, no tab is picked and nothing else happens.
            if (gearPopup != null)
            {
                gearPopup.PickTabInventory();
            }
        }

        private void RestartLevelClickHandler()
        {
            // Without enough to play, the energy popup opens instead and no level is loaded.
            if (!Helper.IsCanPlayLevel())
            {
                UIManager.Instance.CreateNewUIElement<PopupGetEnergy>(UIElementTypeEnum.PopupGetEnergy, null);
                return;
            }
            // Reloads the same level number and location with the Restart start type.
            CommandLoadLevel command = new CommandLoadLevel(LevelsLoader.Instance, Levels.GameData.LevelNumber, LevelStartType.Restart, Levels.GameData.LocationType);
            CommandHelper.TryExecute(command);
        }

        private void ApplyRewards()
        {
            _LblSoftCurrency.text = GameResultOptions.CountRewardSoftCur.ToCommaString();
        }

        protected virtual void LoadMapClickHandler()
        {
            NavigationService.Navigate(new MapNavigationArgs(Levels.GameData.LevelNumber));
        }

        protected IEnumerator CoroutineProgressBar()
        {
            // Each frame adds 5% of the XP gained, so the count-up takes about 20 frames. For
            // example, ExpOld 100 and ExpNew 300 give a step of 10, so i runs 100, 110 … 290. If
            // ExpNew is not above ExpOld, the loop body never runs.
            float delta = (GameResultOptions.ExpNew - GameResultOptions.ExpOld) * 0.05f;
            // The cap comes from the hero level at call time. A result of 0 means there is no cap
            // to show, so only the raw XP is printed and the bar is left as it is.
            int newLevelTopExpMargin = _GameBalanceDataService.GetExpCountToNextLevel(GameResultOptions.HeroLevel);
            for (double i = GameResultOptions.ExpOld; i < GameResultOptions.ExpNew; i += delta)
            {
                if (newLevelTopExpMargin != 0)
                {
                    _LblPercentXP.text = Convert.ToInt32(i).ToCommaString() + "/" + newLevelTopExpMargin.ToCommaString();
                    _PbPlayerXP.value = (float)i/newLevelTopExpMargin;
                }
                else
                {
                    _LblPercentXP.text = Convert.ToInt32(i).ToCommaString();
                }

                yield return null;
                // The tick sound plays once per step, after that frame's yield.
                SoundManager.Instance.PlaySoundOneShot(_SoundXpProgressBarIteration);
            }

            // The loop stops below ExpNew, so the exact final value is written here.
            if (newLevelTopExpMargin != 0)
            {
                _LblPercentXP.text = GameResultOptions.ExpNew.ToCommaString() + "/" + newLevelTopExpMargin.ToCommaString();
            }
            else
            {
                _LblPercentXP.text = GameResultOptions.ExpNew.ToCommaString();
            }

            // Reaching or passing the cap pins the bar full and shows cap/cap. For example, ExpNew
            // 520 with a cap of 500 shows "500/500".
            if (GameResultOptions.ExpNew >= newLevelTopExpMargin && newLevelTopExpMargin != 0)
            {
                _PbPlayerXP.value = 1;
                _LblPercentXP.text = newLevelTopExpMargin + "/" + newLevelTopExpMargin;
            }
        }

        protected IEnumerator CoroutineScore()
        {
            // The step is 5% of the score rounded to an int, with a minimum of 1. A score of 2000
            // gives a step of 100 over 20 frames. A score of 10 gives 0.5, which rounds to 0 and
            // is raised to 1.
            float delta = Convert.ToInt32(GameResultOptions.Score*0.05f);
            if (delta < 1)
            {
                delta = 1;
            }
            for (float i = 0; i < GameResultOptions.Score; i += delta)
            {
                _LblScore.text = Convert.ToInt32(i).ToCommaString();
                yield return null;
            }
            // The loop stops before reaching Score, so the exact total is written last.
            _LblScore.text = GameResultOptions.Score.ToCommaString();
        }

        protected override void PreInitAndSubscribe()
        {
            base.PreInitAndSubscribe();
            // Gameplay stays paused while the results are on screen.
            GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.Pause(true);
            _objectivePack = GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.LevelGamePlayInfo.ObjectivesPack;
            _GameBalanceDataService = GameBalanceManager.Instance;
            _ServiceLevelProcess = GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.ServiceLevelProcess;

            // Currency is shown at once, without a count-up.
            ApplyRewards();
        }

        protected override IEnumerator StartSoundAndAnimations()
        {
            SoundManager.Instance.FadeOutBackingTrack(0.5f);

            // The base animation and the score count-up run alongside the XP count-up; only the XP
            // coroutine is awaited.
            StartCoroutine(base.StartSoundAndAnimations());
            StartCoroutine(CoroutineScore());
            yield return StartCoroutine(CoroutineProgressBar());

            yield return new WaitForSeconds(1f);

            if (GameResultOptions.LevelUpOnLevelFinished)
            {
                // The level-up options are also stored on the level process before the popup
                // opens.
                GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.ServiceLevelProcess.ActivePopupLevelUpOnOptions = GameResultOptions.PopupLevelUpOnLevelFinishedOption;
                PopupLevelUp popupLevelUp = UIManager.Instance.CreateNewUIElement<PopupLevelUp>(UIElementTypeEnum.PopupLevelUp);
                popupLevelUp.InitParams(GameResultOptions.PopupLevelUpOnLevelFinishedOption);
                // Copying the new level and XP back matters for later steps: any later
                // CoroutineProgressBar run takes its cap from this updated HeroLevel.
                GameResultOptions.HeroLevel = GameResultOptions.PopupLevelUpOnLevelFinishedOption.NewHeroLevel;
                GameResultOptions.HeroXp = GameResultOptions.PopupLevelUpOnLevelFinishedOption.NewHeroExp;
            }
        }

        public override void Close()
        {
            base.Close();
            // Runs after base.Close, so the map loads focused on the level just played.
            NavigationService.Navigate(new MapNavigationArgs(Levels.GameData.LevelNumber));
        }

        protected override void InitUIHandlers()
        {
            base.InitUIHandlers();
            // Handlers are keyed by each button's GameObject name, so these buttons need distinct
            // names.
            _ClickActions.Add(_BtnRestart.name, RestartLevelClickHandler);
            _ClickActions.Add(_BtnGearShop.name, ShowGearPopup);
            _ClickActions.Add(_BtnGoToMap.name, LoadMapClickHandler);
        }

        protected override void FillUIElementsInfo()
        {
            base.FillUIElementsInfo();
            _LblHeroLevel.text = GameResultOptions.HeroLevel.ToString(CultureInfo.InvariantCulture);
            _LblLevelNumber.text = Levels.GameData.LevelNumber.RealNumber.ToString(CultureInfo.InvariantCulture);

            LevelPrimaryObjectiveEnum type = _objectivePack.PrimaryObjective.PrimaryObjectiveType;
            // A cap of 0 shows only the XP, with no "/cap" part.
            var exp = _GameBalanceDataService.GetExpCountToNextLevel(GameResultOptions.HeroLevel);
            if (exp != 0)
            {
                _LblPercentXP.text = GameResultOptions.HeroXp.ToCommaString() + "/" + exp.ToCommaString();
                _PbPlayerXP.value = (float)GameResultOptions.HeroXp/(float) exp;
            }
            else
            {
                _LblPercentXP.text = GameResultOptions.HeroXp.ToCommaString();
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Analytics is told each time this popup is destroyed.
            AnalyticsServices.Instance.RegisterPopupGameResultDestroyed();
        }
    }
}
