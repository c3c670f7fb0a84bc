/*
 * Supplies random data for newly added objects: a random colour, the abstract types allowed and a
 * picker over them, concrete pickers per category, and relief object packs per location.
 */
using Assets.Scripts.Animation.BackGround.Relief;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Data
{
    public interface  IDataProviderSimple : IProbabilityProvider
    {
        ColorEnum RandomColor { get; }

        ObjectTypeIdentifier[] ObjectTypesForAddingNewObjects { get; }

        ObjectTypeIdentifier GetRandomTypeAbstractAtAddingNewObject();

        BaseReliefObject[][] GetLocationPack(LocationTypeEnum locationType);

        ObjectTypeIdentifier GetRandomConcreteRuneTypeAddNewObject();

        ObjectTypeIdentifier GetRandomConcreteSpecialTypeAddNewObject();

        ObjectTypeIdentifier GetRandomConcreteObstacleTypeAddNewObject();

        ObjectTypeIdentifier GetRandomConcreteEnemyTypeAddNewObject();

        /// <summary>
        /// Overload of the enemy picker that also receives an ObjectTypeEnum, which the
        /// parameterless form does not take.
        /// </summary>
        ObjectTypeIdentifier GetRandomConcreteEnemyTypeAddNewObject(ObjectTypeEnum enemyType);
	}
}
