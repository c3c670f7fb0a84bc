/*
 * Core game loop contract: it takes mouse-up handling from input, raises Changed on state changes,
 * and supports explicit teardown.
 */
using System;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Interfaces
{
    public interface IGameKernel
    {
        event EventHandler<EventArgsSimple> Changed;
        void ManageMouseUpEvent();
        void DestroyInstance();
    }
}//namespace
