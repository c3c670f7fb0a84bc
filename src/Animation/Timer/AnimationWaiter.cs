/*
 * Timer that lasts as long as an animation: Start waits in a coroutine until the animator's current
 * state has played through, then raises StopTimerEvent.
 */
using System;
using System.Collections;

using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;

using UnityEngine;

namespace Assets.Scripts.Animation.Timer
{
    public class AnimationWaiter : ITimer
    {
        private const string StrStopInfo = "Animation is finished";

        private readonly ICoroutine _coroutineHost;
        private readonly Animator _animator;

        public AnimationWaiter(ICoroutine coroutineHost, Animator animator)
        {
            _coroutineHost = coroutineHost;
            _animator = animator;
        }

        public event EventHandler<EventArgsSimple> StopTimerEvent;

        public void Start()
        {
            _coroutineHost.StartCoroutine(WaitForAnimationEnd());
        }

        private IEnumerator WaitForAnimationEnd()
        {
            // The command switches the animator's state right after Start, so the state is read from
            // the next frame on.
            yield return null;
            while (_animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f)
            {
                yield return null;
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
