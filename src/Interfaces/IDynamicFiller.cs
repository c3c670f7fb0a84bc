/*
 * Fills board content of a puzzle object type from a digging context that the caller supplies.
 */
using Assets.Scripts.Data;
using Assets.Scripts.GameObjects.BaseGameObjects;

namespace Assets.Scripts.Interfaces
{
    public interface IDynamicFiller<T> where T : PuzzleGameObject
    {
        void Fill(IDiggingContext context);
    }
}
