/*
 * Texture state set either from a tracked-list count or directly from StateTextureEnum, and read
 * back as int or enum.
 */
using Assets.Scripts.Shared;

namespace Assets.Scripts.Strategy.Interfaces
{
    public interface ITexturingStatable
    {
        void SetState(int amountOfObjectsinTrackedList);

        void SetState(StateTextureEnum stateTexture);

        int GetState();

        StateTextureEnum StateTexturing { get; }
    }
}
