/*
 * Adds random type picking for the initial grid fill to the simple provider: a probability map and
 * list of abstract types, plus one picker per concrete category (rune, obstacle, enemy, special).
 */
using System.Collections.Generic;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels;

namespace Assets.Scripts.Data
{
    public interface IDataProvider : IDataProviderSimple, IProbabilityProvider
    {
        Dictionary<ObjectTypeIdentifier, Probability> GetDictionaryForAbstractTypesFillGrid();

        ObjectTypeIdentifier[] ObjectTypesForFillGrid { get; }

        ObjectTypeIdentifier GetRandomTypeAbstractAtFillingGrid();

        ObjectTypeIdentifier GetRandomConcreteRuneTypeFillGrid();

        ObjectTypeIdentifier GetRandomConcreteObstacleTypeFillGrid();

        ObjectTypeIdentifier GetRandomConcreteEnemyTypeFillGrid();

        ObjectTypeIdentifier GetRandomConcreteSpecialTypeFillGrid();
    }
}
