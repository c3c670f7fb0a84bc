/*
 * Returns the concrete object type to place while the grid is filled.
 */
using Assets.Scripts.Levels;

namespace Assets.Scripts.Data
{
    public interface IObjectIdentifierProviderAtFillGrid
    {
        ObjectTypeIdentifier DetectConcreteTypeAtFillGrid();
    }
}
