/*
 * Win version of the results popup. At init it finds the three star sprites by name and reads the
 * earned star count from the level process. Its sequence disables every child button and waits 0.4
 * s. It then plays the earned stars one at a time, counts up the score and XP, and handles a
 * level-up. Buttons are re-enabled before the five-level milestone and first-clear popups follow
 * in turn. Close and the map button navigate to the map passing true, and the next-level button
 * loads the following level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.AppEngine.PlatformServices;
using Assets.Scripts.Audio;
using Assets.Scripts.Extensions;
using Assets.Scripts.GUI.Map;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.Levels.Progress;
using Assets.Scripts.Navigation;
using Assets.Scripts.Navigation.Scenes.Map;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.GUI.Commands;
using Assets.Scripts.Server.Commands;
using Assets.Scripts.Server.Levels;
using Assets.Scripts.Shared;

namespace Assets.Scripts.GUI.Popups
{
    public class PopupGameResultWin : PopupGameResult
    {
        private const string StarSpriteName1 = "imgStar1";
        private const string StarSpriteName2 = "imgStar2";
        private const string StarSpriteName3 = "imgStar3";
        /// <summary>
        /// Each star waits until this animation clip finishes before the next star starts.
        /// </summary>
        private const string StrStarAnimationName = "Sub_Win_star_anim";
        private const string StrStarActivePrefabname = "StarActive";

        public UIButton _BtnStartNextLevel;
        public AudioClip[] _SoundStars;
        private int _numberStars;
        private IList<UISprite> _spriteStars; 

        protected override void PreInitAndSubscribe()
        {
            base.PreInitAndSubscribe();

            // List order sets each star's position. That position decides both whether the star is
            // earned and which _SoundStars clip plays.
            _spriteStars = new List<UISprite>
                {
                    gameObject.GetComponentByTypeAndName<UISprite>(StarSpriteName1),
                    gameObject.GetComponentByTypeAndName<UISprite>(StarSpriteName2),
                    gameObject.GetComponentByTypeAndName<UISprite>(StarSpriteName3)
                };

            // CoroutineSetStars activates this many stars, from the first one onward.
            _numberStars = _ServiceLevelProcess.GetStars();
        }

        protected override void InitUIHandlers()
        {
            base.InitUIHandlers();
            _ClickActions.Add(_BtnStartNextLevel.name, StartNextLevel);
        }

        /// <summary>
        /// Replaces the base sequence entirely and does not run base.StartSoundAndAnimations, so
        /// the open sound and the level-up handling are repeated here.
        /// </summary>
        protected override IEnumerator StartSoundAndAnimations()
        {
            // Buttons stay disabled until the stars, score, XP and level-up handling are done.
            gameObject.SetButtonStateInAllChildren(false);
            SoundManager.Instance.PlaySoundOneShot(_SoundOpen);
            SoundManager.Instance.FadeOutBackingTrack(0.5f);
            // задержка до 0,4 секунды после открытия окна
            yield return new WaitForSeconds(0.4f);

            // Stars finish before the score count-up begins. The score is not awaited, and the XP
            // count-up runs alongside it.
            yield return StartCoroutine(CoroutineSetStars(_numberStars));
            StartCoroutine(CoroutineScore());
            yield return StartCoroutine(CoroutineProgressBar());

            if (GameResultOptions.LevelUpOnLevelFinished)
            {
                GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.ServiceLevelProcess.ActivePopupLevelUpOnOptions = GameResultOptions.PopupLevelUpOnLevelFinishedOption;
                var popupLevelUp = UIManager.Instance.CreateNewUIElement<PopupLevelUp>(UIElementTypeEnum.PopupLevelUp);
                popupLevelUp.InitParams(GameResultOptions.PopupLevelUpOnLevelFinishedOption);
                GameResultOptions.HeroLevel = GameResultOptions.PopupLevelUpOnLevelFinishedOption.NewHeroLevel;
                GameResultOptions.HeroXp = GameResultOptions.PopupLevelUpOnLevelFinishedOption.NewHeroExp;
            }

            gameObject.SetButtonStateInAllChildren(true);
            yield return StartCoroutine(CheckIsCompletedFiveLevels());
        }

        /// <summary>
        /// Does not call base.Close. It only navigates.
        /// </summary>
        public override void Close()
        {
            NavigationService.Navigate(new MapNavigationArgs(Levels.GameData.LevelNumber,true));
        }

        protected override void LoadMapClickHandler()
        {
            NavigationService.Navigate(new MapNavigationArgs(Levels.GameData.LevelNumber,true));
        }

        private IEnumerator CheckIsCompletedFiveLevels()
        {
            // Polls each frame until any level-up popup is gone, so the milestone popup never
            // opens over it.
            while (UIManager.Instance.GetUiElement<PopupLevelUp>() != null)
            {
                yield return null;
            }
            if (GameResultOptions.RewardOn5Finished!=null)
            {
                LevelReward reward = GameResultOptions.RewardOn5Finished.Value;
                var popup = UIManager.Instance.CreateNewUIElement<PopupFiveLevelsCompleted>(UIElementTypeEnum.Popup5LevelCompleted);
                popup.InitParams(reward.Soft, reward.Hard,reward.Experience);

                while (UIManager.Instance.GetUiElement<PopupFiveLevelsCompleted>() != null)
                {
                    yield return null;
                }

                // The milestone reward changes the XP values, and the bar animates again. Its cap
                // uses HeroLevel, which may already have been raised by the first level-up.
                GameResultOptions.ChageXPAccordingTo5LevelReward();
                yield return StartCoroutine(CoroutineProgressBar());
                if (GameResultOptions.LevelUpOn5LevelFinished)
                {
                    GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.ServiceLevelProcess.ActivePopupLevelUpOnOptions = GameResultOptions.PopupLevelUpOn5LevelFinishedOption;
                    var popupLevelUp = UIManager.Instance.CreateNewUIElement<PopupLevelUp>(UIElementTypeEnum.PopupLevelUp);
                    popupLevelUp.InitParams(GameResultOptions.PopupLevelUpOn5LevelFinishedOption);
                    GameResultOptions.HeroLevel = GameResultOptions.PopupLevelUpOn5LevelFinishedOption.NewHeroLevel;
                    GameResultOptions.HeroXp = GameResultOptions.PopupLevelUpOn5LevelFinishedOption.NewHeroExp;
                }
            }
            // Runs whether or not a milestone reward existed.
            CheckIsFirstAward();
        }

        private void CheckIsFirstAward()
        {
            int awardHardcur = _ServiceLevelProcess.GetAwardForTheFirstPass(CurrencyTypeEnum.Hard);
            // A hard-currency first-pass award of 0 means no popup is shown.
            if (awardHardcur != 0)
            {
                var popup=UIManager.Instance.CreateNewUIElement<PopupFirstPass>(UIElementTypeEnum.PopupFirstPass);
                popup.Initparams(awardHardcur);
            }
        }
        private void StartNextLevel()
        {
            // When RealNumber is 80, the popup closes to the map instead of loading another level.
            if (Levels.GameData.LevelNumber.RealNumber == 80)
            {
                Close();
                return;
            }
            // Loads LevelNumber.Next in the same location with the Continue start type.
            CommandLoadLevel command = new CommandLoadLevel(LevelsLoader.Instance, Levels.GameData.LevelNumber.Next, LevelStartType.Continue, Levels.GameData.LocationType);
            CommandHelper.TryExecute(command);
        }

        private IEnumerator CoroutineSetStars(int count)
        {
            foreach (var star in _spriteStars)
            {
                // IndexOf gives the star's position. With count 2, stars 0 and 1 each get an
                // active-star instance and play _SoundStars[0] and [1], and the third is skipped.
                // _SoundStars needs at least count entries.
                if (_spriteStars.IndexOf(star) < count)
                {
                    GameObject activeStar = UIManager.Instance.InstantiateUiElement(UIElementTypeEnum.StarActive, star.gameObject);
                    UnityEngine.Animation anim = activeStar.GetComponent<UnityEngine.Animation>();
                    SoundManager.Instance.PlaySoundOneShot(_SoundStars[_spriteStars.IndexOf(star)]);
                    yield return StartCoroutine(anim.WhilePlaying(StrStarAnimationName));
                }
            }
        }
    }
}
