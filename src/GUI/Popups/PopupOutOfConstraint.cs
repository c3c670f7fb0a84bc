/*
 * Shown when a level run fails for running out of moves or health, this popup pauses gameplay and
 * offers one purchase that lets the level continue. PreInitAndSubscribe runs from Awake. It pauses
 * the game, caches the current hero and starts a countdown timer on its own GameObject. InitParams
 * then picks the purchase for the fail type and fills the labels. A successful purchase adds moves
 * or health and closes through the base Close, so play goes on. Closing any other way, including
 * when the timer runs out, unpauses and destructs the hero through the level process.
 */
using Assets.Scripts.AppEngine.Engine;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.Audio;
using Assets.Scripts.Configuration.UnitAbilities;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GUI.RootElements.Base;
using Assets.Scripts.Server.Store;
using Assets.Scripts.Server.Store.Purchases;
using Assets.Scripts.Shared;
using System;
using System.Globalization;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Extensions;
using Assets.Scripts.Levels;
using Assets.Scripts.Server.Commands;
using Assets.Scripts.Server.Levels;

namespace Assets.Scripts.GUI.Popups
{
    public class PopupOutOfConstraint : PopupBase
    {
        public UIButton _BtnBuy;
        public UILabel _LblCountCurrency;
        public UILabel _LblCountIncreaseConstraint;
        public UILabel _LblTimer;
        public UILabel _LblTitle;
        public UISprite _SpriteCurrency;
        private IPurchase _purchaseTarget;
        private IServiceLevelProcess _serviceLevelProcess;
        /// <summary>
        /// Drives the on-screen countdown; its update component lives on _timerObject, which
        /// OnDestroy destroys.
        /// </summary>
        private MBTimerRegressive _timer;
        private UnityEngine.GameObject _timerObject;

        private IHeroInfo _hero;

        protected override void PreInitAndSubscribe()
        {
            base.PreInitAndSubscribe();

            GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.Pause(true);
            _hero = RepositoryHeroes.Instance.CurrentHero;
			_timerObject = new UnityEngine.GameObject("timer_regeneration" + GetType().Name);
			// The timer is driven by an UpdateManager added to a separate GameObject and is built
			// with 15 as its start value. OnTimeTicked closes the popup once CurrentTime is at or
			// below zero.
			_timer = new MBTimerRegressive(_timerObject.AddComponent<Game.Managers.UpdateManager>(), 15);
            _timer.TimedTicked += OnTimeTicked;
            _timer.Start();

            _serviceLevelProcess = GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.ServiceLevelProcess;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Detach the tick handler and drop the timer's host object so no further tick reaches
            // this destroyed popup.
            _timer.TimedTicked -= OnTimeTicked;
            UnityEngine.Object.Destroy(_timerObject);
        }

        protected override void InitUIHandlers()
        {
            base.InitUIHandlers();

            _ClickActions.Add(_BtnBuy.name, Buy);
        }

        /// <summary>
        /// Used for declining, for timer expiry and for InitParams failures: unpausing and
        /// destructing the hero here ends the run. OnSuccess avoids this override by calling
        /// base.Close directly.
        /// </summary>
        public override void Close()
        {
            GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.Pause(false);
            base.Close();
            _serviceLevelProcess.DestructHero();
        }

        private void Buy()
        {
            _purchaseTarget.Buy(OnSuccess);
        }

        /// <summary>
        /// Callback handed to IPurchase.Buy, and only the first content entry is read. Moves are
        /// added as its Value; health is added as a percentage of the hero's full health. For
        /// example, 200 full health and Value 30 give 200 * 30 / 100 = 60, using integer division.
        /// Any other content type throws.
        /// </summary>
        private bool OnSuccess()
        {
            switch (_purchaseTarget.Content[0].TypeAsEnum())
            {
                case PurchaseInternalTypeEnum.PITContinueMoves:
                    _serviceLevelProcess.IncreaseMoves(_purchaseTarget.Content[0].Value);
                    break;
                case PurchaseInternalTypeEnum.PITContinueHealth:
                    _serviceLevelProcess.IncreaseHeroHealth(_hero.FullStats.Health * _purchaseTarget.Content[0].Value / 100);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.Pause(false);

            // base.Close rather than Close, so the hero is not destructed and play resumes.
            base.Close();
            return true;
        }

        private void OnTimeTicked()
        {
            _LblTimer.text = _timer.CurrentTime.ToString(CultureInfo.InvariantCulture);
            // At zero or below the popup closes exactly as if the player had declined.
            if (_timer.CurrentTime <= 0)
                OnTimeEnded();
        }

        private void OnTimeEnded()
        {
            Close();
        }

        /// <summary>
        /// Must run after PreInitAndSubscribe, since the health case reads _hero. It takes the
        /// first purchase offered for the matching window and shows how much it restores. For
        /// health this uses the same percentage computation that OnSuccess applies.
        /// </summary>
        public void InitParams(LevelFailTypeEnum typeFail)
        {
            _LblTitle.text = UiConstants.UiPopupOutOfTitles[typeFail];

            try
            {
                switch (typeFail)
                {
                    case LevelFailTypeEnum.EndedMoves:
                        _purchaseTarget = PurchaseStorage.Instance.GetPurchasesByWindow(PurchaseWindowEnum.PTContinueMoves)[0];
                        _LblCountIncreaseConstraint.text = _purchaseTarget.Content[0].Value.ToString(CultureInfo.InvariantCulture);
                        break;
                    case LevelFailTypeEnum.EndedHealth:
                        _purchaseTarget = PurchaseStorage.Instance.GetPurchasesByWindow(PurchaseWindowEnum.PTContinueHealth)[0];
                        int healthReadable = _purchaseTarget.Content[0].Value * _hero.FullStats.Health / 100;
                        _LblCountIncreaseConstraint.text = healthReadable.ToString(CultureInfo.InvariantCulture);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("typeFail");
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("Failed get PurchaseStorage.Instance.GetPurchasesByWindow. Closing popup and lose level. ");
                Close();
                return;
            }

            // Price and currency icon come from the chosen purchase; its currency needs an entry
            // in UiCurrencySprites.
            _LblCountCurrency.text = _purchaseTarget.Price.Value.ToString(CultureInfo.InvariantCulture);
            _SpriteCurrency.spriteName = UiConstants.UiCurrencySprites[_purchaseTarget.Price.Currency];
        }
    }
}
