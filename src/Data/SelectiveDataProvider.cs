/*
 * Data provider that picks its probability table by the state of the level: the initial table
 * while the board is being filled (no hero yet), then the main table, the table for while an enemy
 * fights the hero, or the table for when the level's enemy limit is reached. The choice is made on
 * every call by DataProviderSupplyer; the fill-grid members always use the initial table.
 */
using System.Collections.Generic;

using Assets.Scripts.Animation.BackGround.Relief;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Data
{
    public class SelectiveDataProvider<T, TU> : IDataProvider
        where T : PuzzleGameObject
        where TU : ActionAreaGameObject
    {
        private readonly DataProviderSupplyer<T, TU> _supplyer;

        public SelectiveDataProvider(ICellSuperVisor cellSuperVisor,
            IScorer<PuzzleGameObject, ActionAreaGameObject> scorer,
            ILevelGamePlayInfo<T, TU> levelGamePlayInfo,
            IObjectStorage<PuzzleGameObject> objectStorage)
        {
            _supplyer = new DataProviderSupplyer<T, TU>(cellSuperVisor, scorer, levelGamePlayInfo, objectStorage);
        }

        private IDataProviderSimple Current
        {
            get { return _supplyer.DataProvider; }
        }

        private IDataProviderSimple Initial
        {
            get { return _supplyer.DataProviderForInitialGridFilling; }
        }

        /// <summary>The same for every table; taken from the initial one, which needs no hero.</summary>
        public BaseReliefObject[][] GetLocationPack(LocationTypeEnum locationType)
        {
            return Initial.GetLocationPack(locationType);
        }

        #region Adding new objects

        public ColorEnum RandomColor
        {
            get { return Current.RandomColor; }
        }

        public ObjectTypeIdentifier[] ObjectTypesForAddingNewObjects
        {
            get { return Current.ObjectTypesForAddingNewObjects; }
        }

        public ObjectTypeIdentifier GetRandomTypeAbstractAtAddingNewObject()
        {
            return Current.GetRandomTypeAbstractAtAddingNewObject();
        }

        public ObjectTypeIdentifier GetRandomConcreteRuneTypeAddNewObject()
        {
            return Current.GetRandomConcreteRuneTypeAddNewObject();
        }

        public ObjectTypeIdentifier GetRandomConcreteSpecialTypeAddNewObject()
        {
            return Current.GetRandomConcreteSpecialTypeAddNewObject();
        }

        public ObjectTypeIdentifier GetRandomConcreteObstacleTypeAddNewObject()
        {
            return Current.GetRandomConcreteObstacleTypeAddNewObject();
        }

        public ObjectTypeIdentifier GetRandomConcreteEnemyTypeAddNewObject()
        {
            return Current.GetRandomConcreteEnemyTypeAddNewObject();
        }

        public ObjectTypeIdentifier GetRandomConcreteEnemyTypeAddNewObject(ObjectTypeEnum enemyType)
        {
            return Current.GetRandomConcreteEnemyTypeAddNewObject(enemyType);
        }

        /// <summary>
        /// The abstract table of the current state: another dictionary once the state changes the
        /// table, which tells callers to read its bounds again.
        /// </summary>
        public Dictionary<ObjectTypeIdentifier, Probability> GetDictionaryForAbstractTypesAdding()
        {
            return Current.GetDictionaryForAbstractTypesAdding();
        }

        #endregion

        #region Filling the grid

        public Dictionary<ObjectTypeIdentifier, Probability> GetDictionaryForAbstractTypesFillGrid()
        {
            return Initial.GetDictionaryForAbstractTypesAdding();
        }

        public ObjectTypeIdentifier[] ObjectTypesForFillGrid
        {
            get { return Initial.ObjectTypesForAddingNewObjects; }
        }

        public ObjectTypeIdentifier GetRandomTypeAbstractAtFillingGrid()
        {
            return Initial.GetRandomTypeAbstractAtAddingNewObject();
        }

        public ObjectTypeIdentifier GetRandomConcreteRuneTypeFillGrid()
        {
            return Initial.GetRandomConcreteRuneTypeAddNewObject();
        }

        public ObjectTypeIdentifier GetRandomConcreteObstacleTypeFillGrid()
        {
            return Initial.GetRandomConcreteObstacleTypeAddNewObject();
        }

        public ObjectTypeIdentifier GetRandomConcreteEnemyTypeFillGrid()
        {
            return Initial.GetRandomConcreteEnemyTypeAddNewObject();
        }

        public ObjectTypeIdentifier GetRandomConcreteSpecialTypeFillGrid()
        {
            return Initial.GetRandomConcreteSpecialTypeAddNewObject();
        }

        #endregion
    }
}
