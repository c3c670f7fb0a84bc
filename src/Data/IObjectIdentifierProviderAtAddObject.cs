/*
 * Returns the concrete object type to create for a newly added object.
 */
using Assets.Scripts.Levels;

namespace Assets.Scripts.Data
{
    public interface IObjectIdentifierProviderAtAddObject
    {
        ObjectTypeIdentifier DetectConcreteTypeAtAddingNewObject();
    }
}
