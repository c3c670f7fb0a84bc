/*
 * The values of a level that come from outside the objectives pack: the scores for the stars, the
 * four probability tables (adding pieces, filling the board, adding while an enemy fights, adding
 * when no more enemies may come), the unit specs, the tutorials, and the experience and money
 * options read by the level's calculators. The parameterless instance holds no values.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Assets.Scripts.GUI;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces.Abilities;

namespace Assets.Scripts.Levels.LevelGamePlayConfig.Classes
{
    /// <summary>
    /// Holds the level's values and serves them to the enemy experience and money calculators
    /// through the two option interfaces; every setter is private, so the values can't change after
    /// construction.
    /// </summary>
    public class LevelGamePlayInfoExternalOptions : IEnemyExpCalculatorOptions, IMoneyForGameLevelCalculatorOptions
    {
        /// <summary>
        /// Every number reads as zero and the probability tables, unit specs and tutorials read as
        /// null; under the MaxEnemiesPerLevel rule, a zero there means no enemy limit.
        /// </summary>
        public LevelGamePlayInfoExternalOptions()
        {
        }

        /// <summary>
        /// Stores each argument as given, with no checks, so the star scores' order and the tables'
        /// contents are the caller's to keep. The dictionaries and the tutorial list are the
        /// caller's own objects, not copies.
        /// </summary>
        public LevelGamePlayInfoExternalOptions(
            int score1Star,
            int score2Stars,
            int score3Stars,
            ProbabilitiesDictionary probabilitiesAddNewObjects,
            ProbabilitiesDictionary probabilitiesFillGrid,
            ProbabilitiesDictionary probabilitiesAddNewObjectsIfEnemy,
            ProbabilitiesDictionary probabilitiesAddNewObjectsNoEnemies,
            Dictionary<GameUnitStruct, IGameUnitSpec> gameUnitSpecs,
            ReadOnlyCollection<UIElementTypeEnum> tutorials,
            int averageEnemyExp,
            int averageTaskExp,
            int averageEnemyMoneySoft,
            int averageTaskMoneySoft,
            int averageEnemyMoneyHard,
            int averageTaskMoneyHard,
            int maxEnemiesPerLevel,
            int firstPassMoneySoft,
            int firstPassMoneyHard)
        {
            // The three star scores are kept side by side; nothing here ties one to another.
            Score1Star = score1Star;
            Score2Stars = score2Stars;
            Score3Stars = score3Stars;
            ProbabilitiesAddNewObjects = probabilitiesAddNewObjects;
            ProbabilitiesFillGrid = probabilitiesFillGrid;
            ProbabilitiesAddNewObjectsIfEnemy = probabilitiesAddNewObjectsIfEnemy;
            ProbabilitiesAddNewObjectsNoEnemies = probabilitiesAddNewObjectsNoEnemies;
            GameUnitSpecs = gameUnitSpecs;
            Tutorials = tutorials;
            AverageEnemyExp = averageEnemyExp;
            AverageTaskExp = averageTaskExp;
            AverageEnemyMoneySoft = averageEnemyMoneySoft;
            AverageTaskMoneySoft = averageTaskMoneySoft;
            AverageEnemyMoneyHard = averageEnemyMoneyHard;
            AverageTaskMoneyHard = averageTaskMoneyHard;
            MaxEnemiesPerLevel = maxEnemiesPerLevel;
            FirstPassMoneySoft = firstPassMoneySoft;
            FirstPassMoneyHard = firstPassMoneyHard;
        }

        public int Score1Star { get; private set; }

        public int Score2Stars { get; private set; }

        public int Score3Stars { get; private set; }

        /// <summary>
        /// Used when pieces are added during play.
        /// </summary>
        public ProbabilitiesDictionary ProbabilitiesAddNewObjects { get; private set; }

        /// <summary>
        /// Used when the board is filled.
        /// </summary>
        public ProbabilitiesDictionary ProbabilitiesFillGrid { get; private set; }

        /// <summary>
        /// Used for adding while an enemy fights.
        /// </summary>
        public ProbabilitiesDictionary ProbabilitiesAddNewObjectsIfEnemy { get; private set; }

        /// <summary>
        /// Used for adding once no more enemies may come.
        /// </summary>
        public ProbabilitiesDictionary ProbabilitiesAddNewObjectsNoEnemies { get; private set; }

        /// <summary>
        /// The setter is private, but the dictionary itself can still be changed through this
        /// getter.
        /// </summary>
        public Dictionary<GameUnitStruct, IGameUnitSpec> GameUnitSpecs { get; private set; }

        /// <summary>
        /// A read-only view, so callers can't change the tutorial list through it.
        /// </summary>
        public ReadOnlyCollection<UIElementTypeEnum> Tutorials { get; private set; }

        public int AverageEnemyExp { get; private set; }

        public int AverageTaskExp { get; private set; }

        public int AverageEnemyMoneySoft { get; private set; }

        public int AverageTaskMoneySoft { get; private set; }

        public int AverageEnemyMoneyHard { get; private set; }

        public int AverageTaskMoneyHard { get; private set; }

        /// <summary>Zero means no limit.</summary>
        public int MaxEnemiesPerLevel { get; private set; }

        /// <summary>
        /// Paid for the first pass of the level, apart from the per-enemy and per-task averages.
        /// </summary>
        public int FirstPassMoneySoft { get; private set; }

        public int FirstPassMoneyHard { get; private set; }
    }
}
