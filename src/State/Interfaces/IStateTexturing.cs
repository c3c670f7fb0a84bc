/*
 * Single hook that applies a mode from a tracked-list object count.
 */
namespace Assets.Scripts.State.Interfaces
{
    public interface IStateTexturing
    {
        void ApplyMode(int amountOfObjectsInTrackedList);
    }
}
