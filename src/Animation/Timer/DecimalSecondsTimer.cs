/*
 * Timer counted in fractions of a second: Start lets the duration pass in steps of the interval (both
 * in seconds of game time) in a coroutine, then raises StopTimerEvent.
 */
using System;
using System.Collections;

using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;

using UnityEngine;

namespace Assets.Scripts.Animation.Timer
{
    public class DecimalSecondsTimer : ITimer
    {
        private const string StrStopInfo = "Decimal seconds timer is stopped";

        private readonly ICoroutine _coroutineHost;
        private readonly float _duration;
        private readonly float _interval;

        public DecimalSecondsTimer(ICoroutine coroutineHost, float duration, float interval)
        {
            _coroutineHost = coroutineHost;
            _duration = duration;
            _interval = interval;
        }

        public event EventHandler<EventArgsSimple> StopTimerEvent;

        public void Start()
        {
            _coroutineHost.StartCoroutine(CountIntervals());
        }

        private IEnumerator CountIntervals()
        {
            float endTime = Time.time + _duration;
            while (Time.time < endTime)
            {
                yield return new WaitForSeconds(_interval);
            }
            OnStopTimer();
        }

        private void OnStopTimer()
        {
            if (StopTimerEvent != null)
            {
                StopTimerEvent(this, new EventArgsSimple { Info = StrStopInfo });
            }
        }
    }
}
