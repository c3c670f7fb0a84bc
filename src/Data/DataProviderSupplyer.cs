/*
 * Holds one DataProviderSimple per game phase and hands out the one matching the level's current
 * state each time DataProvider is read. InitProvidersDictionary builds the set once from the
 * level's tables: main, if-enemy, no-more-enemies and initial filling. Missing if-enemy or
 * no-enemies tables reuse the main provider, and a missing fill table is replaced by the
 * Test-objective fake tables. At read time GetCurrentIdenifier turns the player AI state and the
 * scorer's kill count into a DataProvidersIdentifier that keys the lookup, with the main provider
 * as fallback.
 */
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Configuration;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Data
{
    public class DataProviderSupplyer<T, TU>: IDataProviderSupplyer
        where T : PuzzleGameObject
        where TU : ActionAreaGameObject
    {
        private DataProvidersDictionary _dataProvidersDictionary;
        private readonly ICellSuperVisor _cellSuperVisor;
        private readonly IScorer<PuzzleGameObject, ActionAreaGameObject> _scorer;
        private readonly ILevelGamePlayInfo<T, TU> _levelGamePlayInfo;

        public DataProviderSupplyer(ICellSuperVisor cellSuperVisor, 
            IScorer<PuzzleGameObject, ActionAreaGameObject> scorer, 
            ILevelGamePlayInfo<T, TU> levelGamePlayInfo, 
            IObjectStorage<PuzzleGameObject> objectStorage)
        {
            _cellSuperVisor = cellSuperVisor;
            _scorer = scorer;
            _levelGamePlayInfo = levelGamePlayInfo;

            InitProvidersDictionary(objectStorage);
        }

        private void InitProvidersDictionary(IObjectStorage<PuzzleGameObject> objectStorage)
        {
            _dataProvidersDictionary = new DataProvidersDictionary();

            ProbabilitiesDictionary probabilitiesForInitialFilling = null;

            // In unit-test mode the level tables are skipped, so only the initial-filling
            // provider, built from the fake tables, is added and no Main entry exists.
            if (!GameData.Instance.GlobalLevelOptions.UseNUnitTests)
            {
                var probabilitiesDictionary = _levelGamePlayInfo.ProbabilitiesAddNewObjects;

                if (probabilitiesDictionary == null)
                {
                    throw new UnityException(ErrorMessages.ErrorNullTotalProbabilities);
                }

                var mainDataProvider = new DataProviderSimple(objectStorage, probabilitiesDictionary);

                _dataProvidersDictionary.Add(DataProvidersIdentifier.MainIdentifier, mainDataProvider);

                var probabilitiesIfEnemyDictionary = _levelGamePlayInfo.ProbabilitiesAddNewObjectsIfEnemy;

                // Without a dedicated table this key maps to the same main provider instance, so
                // both keys share one set of arrays.
                _dataProvidersDictionary.Add(DataProvidersIdentifier.IfEnemyIdentifier,
                    probabilitiesIfEnemyDictionary != null
                        ? new DataProviderSimple(objectStorage, probabilitiesIfEnemyDictionary)
                        : mainDataProvider);

                var probabilitiesIfNoEnemiesDictionary = _levelGamePlayInfo.ProbabilitiesAddNewObjectsNoEnemies;

                _dataProvidersDictionary.Add(DataProvidersIdentifier.NoMoreEnemiesIdentifier,
                    probabilitiesIfNoEnemiesDictionary != null
                        ? new DataProviderSimple(objectStorage, probabilitiesIfNoEnemiesDictionary)
                        : mainDataProvider);

                // Stays null in test mode, which selects the fake tables below.
                probabilitiesForInitialFilling = _levelGamePlayInfo.ProbabilitiesFillGrid;
            }

            if (probabilitiesForInitialFilling != null)
            {
                _dataProvidersDictionary.Add(DataProvidersIdentifier.InitialGridFillingIdentifier,
                    new DataProviderSimple(objectStorage, probabilitiesForInitialFilling));
            }
            else
            {
                _dataProvidersDictionary.Add(DataProvidersIdentifier.InitialGridFillingIdentifier,
                    new DataProviderSimple(objectStorage,
                        Configuration.Constants.FakeProbabilities.GetProbabilityDictionaryAtFillGridAbstract(LevelPrimaryObjectiveEnum.Test),
                        Configuration.Constants.FakeProbabilities.GetProbabilityDictionaryAtFillGridRunes(LevelPrimaryObjectiveEnum.Test),
                        Configuration.Constants.FakeProbabilities.GetProbabilityDictionaryAtFillGridObstacles(LevelPrimaryObjectiveEnum.Test),
                        Configuration.Constants.FakeProbabilities.GetProbabilityDictionaryAtFillGridSpecials(LevelPrimaryObjectiveEnum.Test),
                        Configuration.Constants.FakeProbabilities.GetProbabilityDictionaryAtFillGridEnemies(LevelPrimaryObjectiveEnum.Test)));
            }
        }

        /// <summary>
        /// The identifier is recomputed on every read, so the provider returned can change between
        /// calls as enemies appear and are killed. A missing key falls back to Main; if Main is
        /// absent too, as in test mode, the custom indexer returns null.
        /// </summary>
        public IDataProviderSimple DataProvider
        {
            get
            {
                var identifierType = GetCurrentIdenifier();

                if (!_dataProvidersDictionary.Contains(identifierType))
                {
                    identifierType = DataProvidersIdentifier.MainIdentifier;
                }

                return _dataProvidersDictionary[identifierType];
            }
        }

        /// <summary>
        /// Ignores game state and looks up the initial-filling key, which the constructor adds on
        /// both of its branches.
        /// </summary>
        internal IDataProviderSimple DataProviderForInitialGridFilling
        {
            get
            {
                var identifierType = DataProvidersIdentifier.InitialGridFillingIdentifier;
                if (!_dataProvidersDictionary.Contains(identifierType))
                {
                    identifierType = DataProvidersIdentifier.MainIdentifier;
                }

                return _dataProvidersDictionary[identifierType];
            }
        }

        /// <summary>
        /// With no main role on the field, the initial-filling provider is chosen. Once the kill
        /// limit is reached, the no-more-enemies provider wins. Otherwise the limit flag is false
        /// here, so the new identifier equals MainIdentifier or IfEnemyIdentifier depending only on
        /// whether an enemy exists, and struct equality lets it match the stored key.
        /// </summary>
        private DataProvidersIdentifier GetCurrentIdenifier()
        {
            if (_cellSuperVisor.PlayersAI.IsMainRoleExists())
            {
                if (HasDroppedEnoughEnemies())
                {
                    return DataProvidersIdentifier.NoMoreEnemiesIdentifier;
                }

                return new DataProvidersIdentifier(false,
                    _cellSuperVisor.PlayersAI.IsEnemyExists(),
                    HasDroppedEnoughEnemies());
            }
            
            return DataProvidersIdentifier.InitialGridFillingIdentifier;
        }

        /// <summary>
        /// With MaxEnemiesPerLevel 5, four kills give false and five give true; a limit of 0 never
        /// counts as reached, however many enemies are killed.
        /// </summary>
        private bool HasDroppedEnoughEnemies()
        {
            return _scorer.Aggregator.KilledEnemies >= _levelGamePlayInfo.Options.MaxEnemiesPerLevel && _levelGamePlayInfo.Options.MaxEnemiesPerLevel > 0;
        }
    }
}
