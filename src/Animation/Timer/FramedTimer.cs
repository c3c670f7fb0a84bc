/*
 * Timer counted in frames: Start waits the given number of frames in a coroutine, then raises
 * StopTimerEvent.
 */
using System;
using System.Collections;

using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Animation.Timer
{
    /// <summary>
    /// Start hands CountFrames to the coroutine host, which resumes it once a frame. After _frames
    /// resumptions it raises StopTimerEvent with a fixed info text.
    /// </summary>
    public class FramedTimer : ITimer
    {
        private const string StrStopInfo = "Framed timer is stopped";

        private readonly ICoroutine _coroutineHost;
        private readonly int _frames;

        public FramedTimer(ICoroutine coroutineHost, int frames)
        {
            _coroutineHost = coroutineHost;
            _frames = frames;
        }

        public event EventHandler<EventArgsSimple> StopTimerEvent;

        public void Start()
        {
            _coroutineHost.StartCoroutine(CountFrames());
        }

        private IEnumerator CountFrames()
        {
            // With _frames of 3, the loop yields three times. A count of zero or less skips the
            // loop, so the event is raised without waiting a frame.
            for (int i = 0; i < _frames; i++)
            {
                yield return null;
            }
            OnStopTimer();
        }

        private void OnStopTimer()
        {
            // With no subscribers the stop is lost, so subscribe before calling Start.
            if (StopTimerEvent != null)
            {
                StopTimerEvent(this, new EventArgsSimple { Info = StrStopInfo });
            }
        }
    }
}
