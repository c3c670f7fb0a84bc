/*
 * Picks the piece for one cell when the board is filled: first the abstract kind (rune, enemy,
 * special, obstacle) by the fill-grid weights, then a concrete type of that kind by its weights.
 */
using Assets.Scripts.Levels;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Data
{
    public class ObjectIdentifierProviderAtFillGrid : IObjectIdentifierProviderAtFillGrid
    {
        private readonly IDataProvider _dataProvider;

        public ObjectIdentifierProviderAtFillGrid(IDataProvider dataProvider)
        {
            _dataProvider = dataProvider;
        }

        public ObjectTypeIdentifier DetectConcreteTypeAtFillGrid()
        {
            var abstractType = _dataProvider.GetRandomTypeAbstractAtFillingGrid().ObjectType;

            switch (abstractType)
            {
                case ObjectTypeEnum.RuneAbstract:
                    return _dataProvider.GetRandomConcreteRuneTypeFillGrid();
                case ObjectTypeEnum.EnemyAbstract:
                    return _dataProvider.GetRandomConcreteEnemyTypeFillGrid();
                case ObjectTypeEnum.SpecialAbstract:
                    return _dataProvider.GetRandomConcreteSpecialTypeFillGrid();
                case ObjectTypeEnum.ObstacleAbstract:
                    return _dataProvider.GetRandomConcreteObstacleTypeFillGrid();
                default:
                    throw new UnityException(ErrorMessages.ErrorCanNotDetectConcreteObjectType);
            }
        }
    }
}
