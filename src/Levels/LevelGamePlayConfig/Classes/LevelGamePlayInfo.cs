/*
 * The gameplay rules of one level: its objectives pack, the probability tables, the unit specs and
 * the experience and money calculators. The pack's events and the special events raised by the
 * game (hero death, no moves left) reach subscribers as LevelGamePlayNotification. A level built
 * from a level file fills its board from the file (IsExternalFillGrid); a built-in test level is
 * filled by the game.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GUI;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;
using Assets.Scripts.Strategy.Interfaces.Abilities;

namespace Assets.Scripts.Levels.LevelGamePlayConfig.Classes
{
    public class LevelGamePlayInfo<T, U> : ILevelGamePlayInfo<T, U>, IGameUnitSpecsProvider
        where T : PuzzleGameObject
        where U : ActionAreaGameObject
    {
        private readonly ILevelObjectivePack<T, U> _objectivesPack;
        private readonly LevelGamePlayInfoExternalOptions _options;
        private readonly bool _isExternalFillGrid;
        private IExpForGameLevelCalculator _enemyExpCalculator;
        private IMoneyForGameLevelCalculator _moneyForGameLevelCalculator;

        public event EventHandler<EventArgsGeneric<object>> LevelGamePlayNotification;

        /// <summary>A level read from its level file.</summary>
        public LevelGamePlayInfo(ILevelObjectivePack<T, U> objectivesPack, LevelGamePlayInfoExternalOptions options)
            : this(objectivesPack, options, true)
        {
        }

        /// <summary>
        /// A built-in test level: star scores and two probability tables only. A null fill table
        /// leaves the filling to the data provider's defaults.
        /// </summary>
        public LevelGamePlayInfo(ILevelObjectivePack<T, U> objectivesPack,
                                 int score1Star,
                                 int score2Stars,
                                 int score3Stars,
                                 ProbabilitiesDictionary probabilitiesAddNewObjects,
                                 ProbabilitiesDictionary probabilitiesFillGrid)
            : this(objectivesPack,
                   new LevelGamePlayInfoExternalOptions(score1Star,
                                                        score2Stars,
                                                        score3Stars,
                                                        probabilitiesAddNewObjects,
                                                        probabilitiesFillGrid,
                                                        null,
                                                        null,
                                                        new Dictionary<GameUnitStruct, IGameUnitSpec>(),
                                                        new List<UIElementTypeEnum>().AsReadOnly(),
                                                        0, 0, 0, 0, 0, 0, 0, 0, 0),
                   false)
        {
        }

        private LevelGamePlayInfo(ILevelObjectivePack<T, U> objectivesPack,
                                  LevelGamePlayInfoExternalOptions options,
                                  bool isExternalFillGrid)
        {
            _objectivesPack = objectivesPack;
            _options = options;
            _isExternalFillGrid = isExternalFillGrid;
            _objectivesPack.LevelObjectivesAchieved += ObjectivesPackCallBack;
        }

        public ProbabilitiesDictionary ProbabilitiesAddNewObjectsIfEnemy
        {
            get { return _options.ProbabilitiesAddNewObjectsIfEnemy; }
        }

        public ProbabilitiesDictionary ProbabilitiesAddNewObjectsNoEnemies
        {
            get { return _options.ProbabilitiesAddNewObjectsNoEnemies; }
        }

        public ProbabilitiesDictionary ProbabilitiesAddNewObjects
        {
            get { return _options.ProbabilitiesAddNewObjects; }
        }

        public ProbabilitiesDictionary ProbabilitiesFillGrid
        {
            get { return _options.ProbabilitiesFillGrid; }
        }

        public ObjectiveNotificationEnum NotificationMode { get; set; }

        public bool IsExternalFillGrid
        {
            get { return _isExternalFillGrid; }
        }

        public IGameUnitSpecsProvider GameUnitSpecsProvider
        {
            get { return this; }
        }

        public ILevelObjectivePack<T, U> ObjectivesPack
        {
            get { return _objectivesPack; }
        }

        /// <summary>Created on first use and kept, since it adds up the enemies killed.</summary>
        public IExpForGameLevelCalculator EnemyExpCalculator
        {
            get { return _enemyExpCalculator ?? (_enemyExpCalculator = new ExpForGameLevelCalculator(_options)); }
        }

        /// <summary>Created on first use and kept, since it adds up the money of killed enemies.</summary>
        public IMoneyForGameLevelCalculator MoneyForGameLevelCalculator
        {
            get
            {
                return _moneyForGameLevelCalculator
                       ?? (_moneyForGameLevelCalculator = new MoneyForGameLevelCalculator(_options));
            }
        }

        public ScoreRequiredForStars ScoreRequiredForStars
        {
            get { return new ScoreRequiredForStars(_options.Score1Star, _options.Score2Stars, _options.Score3Stars); }
        }

        public LevelGamePlayInfoExternalOptions Options
        {
            get { return _options; }
        }

        public ReadOnlyCollection<UIElementTypeEnum> Tutorials
        {
            get { return _options.Tutorials; }
        }

        /// <summary>The level's spec for the unit, or null when the level sets none.</summary>
        public IGameUnitSpec GetGameUnitSpec(GameUnitStruct unitType)
        {
            IGameUnitSpec spec;
            return _options.GameUnitSpecs.TryGetValue(unitType, out spec) ? spec : null;
        }

        /// <summary>
        /// Raises LevelGamePlayNotification with the message; returns whether anyone received it.
        /// </summary>
        public bool RaiseSpecialEvent(string eventMessages, object someObject)
        {
            return OnLevelGamePlayNotification(eventMessages, someObject);
        }

        private void ObjectivesPackCallBack(object sender, EventArgsGeneric<object> e)
        {
            OnLevelGamePlayNotification(e.Info, e.SomeObject);
        }

        private bool OnLevelGamePlayNotification(string info, object someObject)
        {
            var handler = LevelGamePlayNotification;
            if (handler == null)
            {
                return false;
            }

            handler(this, new EventArgsGeneric<object> { Info = info, SomeObject = someObject });
            return true;
        }
    }
}
