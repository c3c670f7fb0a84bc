/*
 * Drives the movement effects of one board object: selection highlighting, a directional move when
 * it is shifted, and falling. A watched fall ends in DoWhenObjectStopped, while
 * StartFallEffectIndependently runs a fall outside that chain. Per-frame work is exposed as the
 * Custom* methods, so an external caller can drive it.
 */
using System;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Interfaces
{
    /// <summary>
    /// Не NGUI графический объект игровой плоскости
    /// </summary>
    public interface IMoveEffectable
    {
        event EventHandler<EventArgsGeneric<object>> Changed;
        MonoBehaviour CurrentObject { get; set; }
        /// <summary>
        /// Да - останавливался под эффектом гравитации. И даже если нет, то мы имеем 
        /// ввиду, что только что остановился, только что был под эффектом гравитации, ("только что" - означает - вызвав MoveEffectStateChanged
        /// и до DoWhenObjectStopped - серия)
        /// </summary>
        bool IsUnderFallEffect { get; }
        void StartSelectedState();
        void StopSelectedState();
        /// <summary>
        /// Начать выполнение эффекта Движения при перемещении
        /// </summary>
        /// <param name="delta">4 - вверх, 6 - влево, 2 - вниз;, 8 - вправо </param>
        void StartAtMovingEffect(int delta);
        /// <summary>
        /// Начать выполнение эффекта Падения (с наблюдателем последовательности 
        /// в завершение которого запускаем DoWhenObjectStopped
        /// </summary>
        void StartWatchFallEffect();
        /// <summary>
        /// Начать выполнение эффекта Падения (без наблюдателя последовательности 
        /// в завершение которого запускаем DoWhenObjectStopped
        /// </summary>
        void StopWatchFallEffect();
        /// <summary>
        /// Has the EventHandler&lt;EventArgsGeneric&lt;object&gt;&gt; shape, so it can be attached
        /// directly to a Changed-style event as the end-of-sequence handler.
        /// </summary>
        void DoWhenObjectStopped(object sender, EventArgsGeneric<object> args);
        void StartFallEffectIndependently();
        void CustomUpdate();
        void CustomLateUpdate();
        void CustomSelectedStateUpdate();
    }
}
