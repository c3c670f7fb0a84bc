/*
 * Input source whose handling can be blocked and unblocked, with the current state exposed as
 * InputState.
 */
using Assets.Scripts.Shared;

namespace Assets.Scripts.Interfaces
{
    public interface IInput
    {
        void DestroyInstance();
        void BlockInput();
        void UnBlockInput();
        InputStateEnum InputState { get; }
    }
}//namespace
