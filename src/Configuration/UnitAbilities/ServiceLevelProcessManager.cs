/*
 * Runs the service side of one level. It keeps the hero and enemy labels on the gameplay panel
 * (health, level, armor, damage) in step with the animation-AI events, and it settles the level's
 * results. The constructor subscribes to the AI event, takes the level info, scorer and helper
 * from the cell supervisor, then builds the unit-spec provider and hands it to the mediator. Label
 * writes go through wrappers that do nothing until the panel widget has been fetched by the first
 * refresh event. ApplyLevelRewards computes experience, currency, stars and score at most once,
 * then stores progress and reports analytics.
 */
#region

using System.Collections.Generic;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.AppEngine.Helpers;
using Assets.Scripts.AppEngine.Infrascructure.Balance;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.AppEngine.Infrascructure.User;
using Assets.Scripts.AppEngine.PlatformServices;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.GamePlay.Helpers;
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.GUI.Popups;
using Assets.Scripts.GUI.RootElements;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Levels.Progress;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;
using Assets.Scripts.Strategy.Interfaces.Abilities;
using UnityEngine;
using Object = UnityEngine.Object;

#endregion

namespace Assets.Scripts.Configuration.UnitAbilities
{
    /// <summary>
    /// The constructor casts the supervisor's level info and scorer to the T and U versions, so
    /// they must have been built with the same type arguments or an InvalidCastException is thrown.
    /// </summary>
    internal class ServiceLevelProcessManager<T, U> : IServiceLevelProcess
        where T : PuzzleGameObject
        where U : ActionAreaGameObject
    {
        // геймплеймный манагер уровнем игры _cellSuperVisor является фасадом для системы

        private readonly ILevelGamePlayInfo<T, U> _levelGamePlayInfo;

        // ссылка для вспомогательного объекта, который представляет клиентам стратегию, 
        // реализующую логику сопоставления спецификации между собой
        private readonly ICellSuperVisor _cellSuperVisor;

        // ссылка на медиатор 
        private readonly IManagementMediator _mediator;

        /// <summary>
        /// Passed with the score table to CombinedGameUnitProvider, which turns it into the hero's
        /// spec.
        /// </summary>
        private readonly IHeroInfo _heroInfo;

        private readonly IDictionary<GameUnitStruct, IGameUnitSpec> _scoresConstants;

        /// <summary>
        /// Its Aggregator supplies kills, kept moves and total score for experience, awards and
        /// stars.
        /// </summary>
        private readonly IScorer<T, U> _scorer;

        // вынимаем из _cellSuperVisor
        private IAnimatedPlayersAI _playersAI;

        // спецификация для юнитов играемого противника
        private IGameUnitSpecsProvider _enemiesUnitSpecsProvider;

        // ссылка на сводную спкцификацию
        // для юнитов задействованных в уровне
        private IGameUnitSpecsProvider _combinedProvider;

        // ссылка на виджет, который используется для быстрого доступа к виджетам панели камбата и основной панели
        private EQUIGameplay _gameplayUI;

        /*
         * Ссылка на хелпер для работы со сведениями для дальнейшей обработки - свойства игроков
         */
        private IGamePlayHelper<PuzzleGameObject> _helper;

        /*
         * флаг, указывающий, принудительно ли покинут уровень
         */
        private bool _forceQuit;

        #region public methods

        /// <summary>
        /// The fields read by CombinePlayersDetails (level info, hero info, score table, enemy
        /// provider) are all assigned before it is called at the end, and it must stay last.
        /// </summary>
        public ServiceLevelProcessManager(ICellSuperVisor cellSuperVisor, IManagementMediator mediator, IHeroInfo heroInfo, IDictionary<GameUnitStruct, IGameUnitSpec> scoresConstants)
        {
#region injections

            _playersAI = cellSuperVisor.PlayersAI;

            // The handler reacts to two messages only: refresh-label, and stop-scenario for
            // appearing or destruction scenarios.
            _playersAI.AnimationAIEvent += CallBackPlayersAI;

            // Throws InvalidCastException if the level info was not built for these T and U.
            _levelGamePlayInfo = (ILevelGamePlayInfo<T, U>) cellSuperVisor.LevelGamePlayInfo;

            _cellSuperVisor = cellSuperVisor;

            _mediator = mediator;

            _heroInfo = heroInfo;

            _scoresConstants = scoresConstants;

            // In unit-test mode the enemy provider stays null, because CombinePlayersDetails then
            // uses TestGameUnitProvider and never reads it.
            if (!GameData.Instance.GlobalLevelOptions.UseNUnitTests)
            {
                _enemiesUnitSpecsProvider = _levelGamePlayInfo.GameUnitSpecsProvider;
            }
            else
            {
                _enemiesUnitSpecsProvider = null;
            }

            _scorer = (IScorer<T, U>) cellSuperVisor.Scorer;

            _helper = _cellSuperVisor.PlayHelper;

#endregion

            /*
             * ИНИЦИАЛИЗАЦИЯ ДОПОЛНИТЕЛЬНЫХ ВСПОМОГАТЕЛЬНЫХ ОБЪЕКТОВ : _combinedProvider - ССЫЛКА НА СВОДНЫЙ ПРОВАЙДЕР
             */

            CombinePlayersDetails();
        }

        /// <summary>
        /// On a refresh message the payload must be an ActionAreaPlayerInfo, or UnityException is
        /// thrown. The labels are refreshed in the order health, level, armor, damage.
        /// </summary>
        private void CallBackPlayersAI(object sender, EventArgsGeneric<object> e)
        {
            if (e.Info == EventMessages.EventRefreshLabelForPlayer)
            {
                ActivateUILink();

                var info = e.SomeObject as ActionAreaPlayerInfo;

                if (info == null)
                {
                    throw new UnityException(ErrorMessages.ErrorNoValidPlayerInfo);
                }

                PlayerRoleEnum playerRole = info.PlayerRole;

                ActionAreaGameObject playerObject = info.PlayerObject;

                RefreshHealthLabel(playerRole, playerObject);

                RefreshPlayerLevelLabel(playerRole);

                RefreshPlayerArmorLabel(playerRole);

                RefreshDamageLabelsByInitialValues(playerRole, playerObject);

                // Runs after the other refreshes so that its zeros overwrite the values just
                // written. Health is not reset, so a dead unit keeps showing its current health of
                // 0, and a missing object leaves the health label untouched.
                if (playerObject == null || playerObject.CurrentHealth == 0)
                {
                    SetDefaultLabelsForPlayer(playerRole);
                }

                return;
            }

            if (e.Info == EventMessages.EventStopAnimationScenario)
            {
                // The payload is a boxed byte. It is unboxed as byte and then converted to the
                // enum; a payload boxed as any other type throws InvalidCastException.
                var scenario = (AnimationScenario) (byte) e.SomeObject;
                // Whether an enemy exists can change when a unit appears or is destroyed, and the
                // hero damage label's visibility depends on that.
                if (Helper.IsAppearingScenario(scenario) || Helper.IsDestructionScenario(scenario))
                {
                    ActivateStateForHeroDamageLabel();
                }
            }
        }

        /// <summary>
        /// The hero is checked first; a role that is neither hero nor enemy gets no labels reset.
        /// </summary>
        private void SetDefaultLabelsForPlayer(PlayerRoleEnum playerRole)
        {
            if (Helper.IsMainRoleType(playerRole))
            {
                RefreshArmorMainRoleLabel(0);
                RefreshDamageMainRoleLabel(0);
                RefreshLevelMainRoleLabel(0);

                return;
            }

            if (Helper.IsEnemyType(playerRole))
            {
                RefreshArmorEnemyLabel(0);
                RefreshDamageEnemyLabel(0);
                RefreshLevelEnemyLabel(0);
            }
        }

        /// <summary>
        /// The widget is fetched lazily and fetched again on each event while it is still null.
        /// Until it is set, every Refresh* wrapper below, including those called from
        /// IncreaseHeroHealth, writes nothing.
        /// </summary>
        private void ActivateUILink()
        {
            if (_gameplayUI == null)
            {
                _gameplayUI = UIManager.Instance.GetUiElement<EQUIGameplay>();
            }
        }

        /// <summary>
        /// Hero armor comes from the combined spec provider. For an enemy, 0 is passed to the enemy
        /// armor label.
        /// </summary>
        private void RefreshPlayerArmorLabel(PlayerRoleEnum playerRole)
        {
            if (Helper.IsMainRoleType(playerRole))
            {
                // With CombinedGameUnitProvider, only the role stored in the hero info has an
                // entry, so any other main role makes this call throw UnityException.
                int armor = _combinedProvider.GetGameUnitSpec(new GameUnitStruct(playerRole)).EntityArmor;
                RefreshArmorMainRoleLabel(armor);
                return;
            }
            if (Helper.IsEnemyType(playerRole))
            {
                RefreshArmorEnemyLabel(0);
                return;
            }
        }
        
        /// <summary>
        /// A null object leaves both health labels as they are. An enemy passes both its current
        /// and its base health.
        /// </summary>
        private void RefreshHealthLabel(PlayerRoleEnum playerRole, ActionAreaGameObject playerObject)
        {
            if (playerObject == null)
            {
                return;
            }
            if (Helper.IsMainRoleType(playerRole))
            {
                RefreshHealthMainRoleLabel(playerObject.CurrentHealth);

                return;
            }

            if (Helper.IsEnemyType(playerRole))
            {
                RefreshHealthEnemyLabel(playerObject.CurrentHealth, playerObject.BaseHealth);
            }
        }

        /// <summary>
        /// None is skipped before the lookup so that the provider is never asked for it.
        /// </summary>
        private void RefreshPlayerLevelLabel(PlayerRoleEnum playerRole)
        {
            if (playerRole == PlayerRoleEnum.None)
            {
                return;
            }
            IGameUnitSpec gameSpecPlayer = _combinedProvider.GetGameUnitSpec(new GameUnitStruct(playerRole));
            // This guards providers that return null; CombinedGameUnitProvider throws instead.
            if (gameSpecPlayer == null)
            {
                return;
            }
            int value = gameSpecPlayer.EntityLevel;

            // The enemy and hero checks are independent rather than else-branches, so a role that
            // matched both would update both level labels.
            bool isEnemyType = Helper.IsEnemyType(playerRole);
            if (isEnemyType)
            {
                RefreshLevelEnemyLabel(value);
            }
            bool isHeroType = Helper.IsMainRoleType(playerRole);
            if (isHeroType)
            {
                RefreshLevelMainRoleLabel(value);
            }
        }

        /// <summary>
        /// Like each wrapper down to RefreshHealthEnemyLabel, this writes only once ActivateUILink
        /// has set the widget.
        /// </summary>
        private void RefreshLevelEnemyLabel(int value)
        {
            if (_gameplayUI != null)
            {
                _gameplayUI.UpdateEnemyLevel(value);
            }
        }

        private void RefreshLevelMainRoleLabel(int value)
        {
            if (_gameplayUI != null)
            {
                _gameplayUI.UpdateMainRoleLevel(value);
            }
        }

        private void RefreshDamageMainRoleLabel(int value)
        {
            if (_gameplayUI != null)
            {
                _gameplayUI.UpdateMainRoleDamage(value);
            }
        }

        private void RefreshDamageEnemyLabel(int value)
        {
            if (_gameplayUI != null)
            {
                _gameplayUI.UpdateEnemyDamage(value);
            }
        }
        private void RefreshArmorEnemyLabel(int value)
        {
        }

        private void RefreshArmorMainRoleLabel(int value)
        {
            if (_gameplayUI != null)
            {
                _gameplayUI.UpdateMainRoleArmor(value);
            }
        }

        private void RefreshHealthMainRoleLabel(int value)
        {
            if (_gameplayUI != null)
            {
                _gameplayUI.UpdateMainRoleHealth(value);
            }
        }

        private void RefreshHealthEnemyLabel(int currentValue, int initialValue)
        {
            if (_gameplayUI != null)
            {
                _gameplayUI.UpdateEnemyHealth(currentValue, initialValue);
            }
        }

        /// <summary>
        /// The widget is fetched locally only to gate the update; the write itself goes through
        /// wrappers that use the _gameplayUI field.
        /// </summary>
        private void RefreshDamageLabelsByInitialValues(PlayerRoleEnum playerRole, ActionAreaGameObject playerObject)
        {
            if (playerObject == null)
            {
                return;
            }

            EQUIGameplay gameplayUI = UIManager.Instance.GetUiElement<EQUIGameplay>();

            if (gameplayUI != null)
            {
                if (Helper.IsMainRoleType(playerRole))
                {
                    // An empty puzzle list gives the hero's base damage with nothing in the track.
                    // Mathf.RoundToInt rounds halves to even, so 12.5 shows 12 and 13.5 shows 14.
                    FilteringSet filter = _helper.GetFilteringSet(new List<PuzzleGameObject>());

                    float damageRaw = Formulas.GetBalancedHeroDamaged(filter, playerObject.Configuration.Management.Abilities, false);
                    
                    RefreshDamageMainRoleLabel(Mathf.RoundToInt(damageRaw));
                    return;
                }

                if (Helper.IsEnemyType(playerRole))
                {
                    // Enemy damage is taken from the AI's current enemy object and its attack
                    // ability, not from the playerObject argument.
                    ActionAreaGameObject player = _playersAI.GetEnemyObject();
                    int damage = player.Configuration.Management.Abilities.AbilityAttackable.Damage;
                    RefreshDamageEnemyLabel(damage);
                }
            }
        }

        /// <summary>
        /// Shows the hero damage that the puzzles now in the track would give. With no hero object
        /// it shows 0 and leaves the label's visibility unchanged.
        /// </summary>
        public void RefreshDamageMainRoleLabel(List<PuzzleGameObject> puzzlesInTrack)
        {
            ActionAreaGameObject player = _playersAI.GetMainRoleObject();
            if (player == null)
            {
                RefreshDamageMainRoleLabel(0);
                return;
            }

            ActivateStateForHeroDamageLabel();

            FilteringSet filter = _helper.GetFilteringSet(puzzlesInTrack);

            float damageRaw = Formulas.GetBalancedHeroDamaged(filter, player.Configuration.Management.Abilities, false);
                    
            RefreshDamageMainRoleLabel(Mathf.RoundToInt(damageRaw));
        }

        /// <summary>
        /// The hero damage label is shown only while an enemy object exists; the hero object is not
        /// checked here.
        /// </summary>
        private void ActivateStateForHeroDamageLabel()
        {
            ActionAreaGameObject player = _playersAI.GetEnemyObject();

            if (player == null)
            {
                SetEnableStateForHeroDamageLabel(false);
                return;
            }

            SetEnableStateForHeroDamageLabel(true);
        }

        private void SetEnableStateForHeroDamageLabel(bool stateFlag)
        {
            if (_gameplayUI != null)
            {
                _gameplayUI.SetMainRoleDamageVisibleState(stateFlag);
            }
        }

        public bool IsEnemyAtDestruction
        {
            get
            {
                return _playersAI.IsEnemyAtDestruction;
            }
        }
        public bool IsMainRoleAtDestruction
        {
            get
            {
                return _playersAI.IsMainRoleAtDestruction;
            }
        }
        /*
         * внутренние методы
         * 
         */

        private void CombinePlayersDetails()
        {
            // Picks one of three providers: TestGameUnitProvider in unit-test mode, the combined
            // provider when the level's grid is filled externally, and TestGameUnitProvider
            // otherwise. The mediator receives the same instance, so both sides read the same
            // specs.
            if (GameData.Instance.GlobalLevelOptions.UseNUnitTests)
            {
                _combinedProvider = new TestGameUnitProvider();
                _mediator.UnitSpecsProvider = _combinedProvider;
                return;
            }
            
            if (_levelGamePlayInfo.IsExternalFillGrid)
            {
                _combinedProvider = new CombinedGameUnitProvider(_heroInfo,_enemiesUnitSpecsProvider, _scoresConstants);
            }
            else
            {
                _combinedProvider = new TestGameUnitProvider();
            }

            _mediator.UnitSpecsProvider = _combinedProvider;
        }
#region Выделяемые методы

        /// <summary>
        /// Works only when the mediator also implements IShopping; otherwise nothing changes and no
        /// labels are refreshed.
        /// </summary>
        public void IncreaseHeroHealth(int value)
        {
            var shopping = _mediator as IShopping;
            if (shopping != null)
            {
                shopping.IncreaseHeroHealth(value);
                RefreshHeroLabels();
                return;
            }
        }

        /// <summary>
        /// Unlike the event handler, this does not reset labels to zero when the hero object is
        /// missing or dead. A null hero object skips the health and damage updates only.
        /// </summary>
        private void RefreshHeroLabels()
        {
            PlayerRoleEnum playerRole = _playersAI.GetActiveMainRole();

            ActionAreaGameObject playerObject = _playersAI.GetMainRoleObject();

            RefreshHealthLabel(playerRole, playerObject);

            RefreshDamageLabelsByInitialValues(playerRole, playerObject);

            RefreshPlayerLevelLabel(playerRole);

            RefreshPlayerArmorLabel(playerRole);
        }

        /// <summary>
        /// Moves are added only under a moves or moves-and-time limitation; any other limitation
        /// type ignores the call.
        /// </summary>
        public void IncreaseMoves(int steps)
        {
            LevelObjectiveLimitation levelObjectiveLimitation = _levelGamePlayInfo.ObjectivesPack.Restriction;

            if (levelObjectiveLimitation.LimitationType == LevelObjectiveLimitationEnum.Moves ||
                levelObjectiveLimitation.LimitationType == LevelObjectiveLimitationEnum.MovesAndTime)
            {
                levelObjectiveLimitation.IncreaseMoves(steps);

                _scorer.RefreshTrackerActsAmountLabel();
            }
        }

        /// <summary>
        /// Input is blocked first so that nothing can be played during the scenario. The completion
        /// handler is subscribed before the scenario starts, so its stop event cannot be missed.
        /// </summary>
        public void DestructHero()
        {
            _cellSuperVisor.BlockMouse();

            _playersAI.AnimationAIEvent += CallBackAnimation;

            _playersAI.PlayScenarioByExternal(AnimationScenario.EnemyAttackMainRoleDestruction);
        }

        /// <summary>
        /// Other scenarios leave the handler subscribed. On the destruction scenario it
        /// unsubscribes itself, so each DestructHero call raises the loss only once, with an
        /// undefined fail type.
        /// </summary>
        private void CallBackAnimation(object sender, EventArgsGeneric<object> e)
        {
            if (e.Info == EventMessages.EventStopAnimationScenario)
            {
                var scenario = (AnimationScenario) (byte) e.SomeObject;
                if (scenario == AnimationScenario.EnemyAttackMainRoleDestruction)
                {
                    _playersAI.AnimationAIEvent -= CallBackAnimation;
                    _levelGamePlayInfo.RaiseSpecialEvent(EventMessages.EventLevelObjectivesAreLost,
                        LevelFailTypeEnum.Undefined);
                }
            }
        }

        /// <summary>
        /// Packs the win flag, kill count, kept moves and the current hero's average level. The
        /// level's experience calculator turns them into a sum.
        /// </summary>
        public int GetExpOnLevelFinished()
        {
            bool gameResult = _levelGamePlayInfo.ObjectivesPack.IsWin;

            int killedEnemies = _scorer.Aggregator.KilledEnemies;

            int keptMoves = _scorer.Aggregator.KeptMoves;

            var levelResults = new LevelResultsForExpCalcStruct(gameResult, killedEnemies, keptMoves, RepositoryHeroes.Instance.CurrentHero.LevelAverage);

            return _levelGamePlayInfo.EnemyExpCalculator.GetExpOnLevelFinished(levelResults);
        }

        /*
         * Метод для подсчета общего количества очков
         */
        public int GetScore()
        {
            return _scorer.Aggregator.TotalScoreCount;
        }

        /// <summary>
        /// Built from the same inputs as the experience calculation, but for the level's money
        /// calculator, which returns one price per currency.
        /// </summary>
        public IItemPrice[] GetAwardOnLevelFinished()
        {
            bool gameResult = _levelGamePlayInfo.ObjectivesPack.IsWin;

            int killedEnemies = _scorer.Aggregator.KilledEnemies;

            int keptMoves = _scorer.Aggregator.KeptMoves;
            
            var levelResults = new LevelResultsForAwardCalculationsStruct(gameResult, killedEnemies, keptMoves, RepositoryHeroes.Instance.CurrentHero.LevelAverage);

            return _levelGamePlayInfo.MoneyForGameLevelCalculator.GetAwardOnLevelFinished(levelResults);
        }

        public int GetAwardOnLevelFinished(CurrencyTypeEnum currency)
        {
            IItemPrice[] prices = GetAwardOnLevelFinished();

            // Returns the first entry in that currency, converted with an (int) cast, or 0 if
            // there is none. For example, [Hard 5, Soft 120] asked for Soft gives 120.
            foreach (IItemPrice itemPrice in prices)
            {
                if (itemPrice.Currency == currency)
                {
                    return (int) itemPrice.Value;
                }
            }

            return 0;
        }

        public IItemPrice[] GetAwardForTheFirstPass()
        {
            return _levelGamePlayInfo.MoneyForGameLevelCalculator.GetAwardForTheFirstPass();
        }

        public int GetAwardForTheFirstPass(CurrencyTypeEnum currency)
        {
            IItemPrice[] prices = GetAwardForTheFirstPass();

            // A null array from the calculator also gives 0.
            if (prices != null)
            {
                foreach (IItemPrice itemPrice in prices)
                {
                    if (itemPrice.Currency == currency)
                    {
                        return (int) itemPrice.Value;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Null until ApplyLevelRewards runs; it is filled there for the results screen.
        /// </summary>
        public GameResultOptions GameResultOptions { get; private set; }

        public PopupLevelUpOptions ActivePopupLevelUpOnOptions { get; set; }
        

        public bool GameIsFinished { get; private set; }

        /// <summary>
        /// The first call wins: later calls return at once, even with a different forceQuit. A
        /// forced quit gives 0 experience, currency and score, and skips the progress refresh, the
        /// progress record, the five-finish reward and the hero save. HasWon is then false, so no
        /// stars, no energy and a loss is reported.
        /// </summary>
        public void ApplyLevelRewards(bool forceQuit)
        {

            if (GameIsFinished)
            {
                return;
            }

            _forceQuit = forceQuit;

            // Set before any work, so a call that fails midway is not repeated.
            GameIsFinished = true;

            if (!forceQuit)
            {
                _cellSuperVisor.WorkersManager.RefreshCurrentProgressRelations();
            }

            GameResultOptions = new GameResultOptions();

            // Рассчитываем опыт
            GameResultOptions.ExpOld = RepositoryHeroes.Instance.CurrentHero.Xp;
            GameResultOptions.HeroLevel = RepositoryHeroes.Instance.CurrentHero.Level;
            // HeroXp starts equal to the old experience.
            GameResultOptions.HeroXp = GameResultOptions.ExpOld;

            // Если этот уровен вручную завершен не будем начислять опыта
            int expSumAdded = forceQuit ? 0 : GetExpOnLevelFinished();
            Debug.Log("countXpBonus=" + expSumAdded);
            // For example, ExpOld 340 plus 60 from the calculator gives ExpNew 400.
            GameResultOptions.ExpNew = GameResultOptions.ExpOld + expSumAdded;
            // Начисляем сумму опыта, но сохранять не будем, сохраним весь опыт скопом ниже
            GameResultOptions.LevelUpOnLevelFinished = GameBalanceManager.Instance.IncHeroExpAndCheckLevelUp(expSumAdded, true, GameResultOptions.PopupLevelUpOnLevelFinishedOption);
            if (GameResultOptions.LevelUpOnLevelFinished)
            {
                AnalyticsServices.Instance.RegisterLevelUp();
            }

            // Each currency recomputes the whole award array through GetAwardOnLevelFinished.
            GameResultOptions.CountRewardSoftCur = forceQuit ? 0 : GetAwardOnLevelFinished(CurrencyTypeEnum.Soft);
            GameResultOptions.CountRewardHardCur = forceQuit ? 0 : GetAwardOnLevelFinished(CurrencyTypeEnum.Hard);


            UserProfileManager.Instance.ModifySoftCurrencyValue(GameResultOptions.CountRewardSoftCur);
            UserProfileManager.Instance.ModifyHardCurrencyValue(GameResultOptions.CountRewardHardCur);

            // Рассчитываем звезды
            GameResultOptions.CountStars = 0;

            // HasWon reads _forceQuit, so this must come after _forceQuit is assigned above.
            if (HasWon)
            {
                GameResultOptions.CountStars = GetStars();
            }

            GameResultOptions.Score = forceQuit ? 0 : GetScore();

            if (!forceQuit)
            {
                // The record is keyed by the current level number. Its experience is computed
                // again from the same aggregator values.
                LevelsProgressStorage.Instance.Update(GameData.LevelNumber,
                    new LevelProgress(GameResultOptions.Score,
                        GameResultOptions.CountStars, GameResultOptions.CountRewardSoftCur,
                        GameResultOptions.CountRewardHardCur, GetExpOnLevelFinished(), HasWon));
            }

            // When the storage check passes for this level, the reward is fetched through
            // GetAndClearRewardOn5Finished. Its Experience goes through the same level-up check,
            // with its own popup option.
            if (!forceQuit && LevelsProgressStorage.Instance.Chech5Finished(GameData.LevelNumber))
            {
                GameResultOptions.RewardOn5Finished =
                    LevelsProgressStorage.Instance.GetAndClearRewardOn5Finished(GameData.LevelNumber,
                        RepositoryHeroes.Instance.CurrentHero.Level);

                GameResultOptions.LevelUpOn5LevelFinished =
                    GameBalanceManager.Instance.IncHeroExpAndCheckLevelUp(
                        GameResultOptions.RewardOn5Finished.Value.Experience, true,
                        GameResultOptions.PopupLevelUpOn5LevelFinishedOption);
                
                if (GameResultOptions.LevelUpOn5LevelFinished)
                {
                    AnalyticsServices.Instance.RegisterLevelUp();
                }
            }

            // Начисляем энергию
            if (HasWon)
            {
                // One unit of energy is given on a win only.
                UserProfileManager.Instance.ModifyEnergy(1, true);
            }

            // Можно сохранить в любом случае, даже если игра была прервана,
            // потому что действует принцип "сначала записали (RepositoryHeroes.Save), потом прочитали (RepositoryHeroes.CurrentHero)",
            // значит сохраняемый объект безопасно сохранять, так как он не затрагивается "внешним" кодом
            if (!forceQuit)
            {
                // The hero repository is synced only for a finished level, not a forced quit.
                HelperDataSync.SyncRepositoryHero();
                
            }

            // Регистрируем конец уровня для Analytics
            if (HasWon)
            {
                AnalyticsServices.Instance.RegisterLevelFinishedWithWin();
            }
            else
            {
                AnalyticsServices.Instance.RegisterLevelFinishedWithLoose();
            }
        }

        /// <summary>
        /// A forced quit counts as not won, even if the objectives report a win.
        /// </summary>
        public bool HasWon
        {
            get
            {
                return !_forceQuit && _levelGamePlayInfo.ObjectivesPack.IsWin;
            }
        }

        /// <summary>
        /// The total score is mapped to a star count by the level's score thresholds.
        /// </summary>
        public int GetStars()
        {
            int scoreCount = _scorer.Aggregator.TotalScoreCount;

            return _levelGamePlayInfo.ScoreRequiredForStars.GetStars(scoreCount);
        }

#endregion Выделяемые методы

#endregion public methods
    }
}
