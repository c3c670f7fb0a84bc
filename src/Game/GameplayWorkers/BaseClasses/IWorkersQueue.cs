/*
 * Builds a worker queue from tracked grid points, starts it with Start, and exposes
 * WorkersQueueFinish with an EventArgsGeneric<object> payload.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.GameplayWorkers.BaseClasses
{
    public interface IWorkersQueue
    {
        event EventHandler<EventArgsGeneric<object>> WorkersQueueFinish;
        void FormWorkersQueue(List<Point> trackedPoints);
        void Start();
    }
}
