/*
 * Supplies per-type probabilities for adding abstractly typed objects, keyed by
 * ObjectTypeIdentifier.
 */
using System.Collections.Generic;
using Assets.Scripts.Levels;
using Assets.Scripts.Levels.Replacement;

namespace Assets.Scripts.Interfaces
{
    public interface IProbabilityProvider
    {
        Dictionary<ObjectTypeIdentifier, Probability> GetDictionaryForAbstractTypesAdding();
    }
}
