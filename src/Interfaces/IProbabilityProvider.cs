/*
 * Supplies per-type probabilities for adding abstractly typed objects, keyed by
 * ObjectTypeIdentifier.
 */
using System.Collections.Generic;
using Assets.Scripts.Levels;

namespace Assets.Scripts.Interfaces
{
    public interface IProbabilityProvider
    {
        Dictionary<ObjectTypeIdentifier, Probability> GetDictionaryForAbstractTypesAdding();
    }
}
