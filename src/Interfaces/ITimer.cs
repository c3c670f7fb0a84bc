/*
 * Callers subscribe to StopTimerEvent and then call Start; the interval itself is fixed by the
 * implementation.
 */
using System;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Interfaces
{
    public interface ITimer
    {
        /// <summary>
        /// Событие окончания заранее заданного промежутка времени
        /// </summary>
        event EventHandler<EventArgsSimple> StopTimerEvent;
        /// <summary>
        /// Старт работы интерфейса ITimer
        /// </summary>
        void Start();
    }
}
