/*
 * A command of the animation and effects: it tells whether it can run, runs, and raises
 * EndCommandEvent when it has finished.
 */
using System;

using Assets.Scripts.Shared;

namespace Assets.Scripts.Animation.Commands.Infrastructure
{
    public interface IBaseCommand
    {
        event EventHandler<EventArgsGeneric<object>> EndCommandEvent;

        bool CanExecute();

        void Execute();
    }
}
