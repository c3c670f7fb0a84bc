/*
 * Countdown in whole seconds of game time, ticked by an update manager: Start opens the manager, and
 * each second lowers CurrentTime by one and raises TimedTicked, until it reaches zero and the
 * manager is closed again.
 */
using System;

using Assets.Scripts.Interfaces;

using UnityEngine;

namespace Assets.Scripts.AppEngine.Engine
{
    public class MBTimerRegressive : ICustomUpdatable
    {
        private readonly IUpdateManager _updateManager;
        private float _secondPart;

        public MBTimerRegressive(IUpdateManager updateManager, int seconds)
        {
            _updateManager = updateManager;
            CurrentTime = seconds;
            _updateManager.AddUpdatableComponent(this);
        }

        public event Action TimedTicked;

        /// <summary>
        /// Seconds left.
        /// </summary>
        public int CurrentTime { get; private set; }

        public void Start()
        {
            _updateManager.IsClosedUpdate = false;
        }

        public void CustomUpdate()
        {
            _secondPart += Time.deltaTime;
            if (_secondPart < 1f)
            {
                return;
            }
            _secondPart -= 1f;
            CurrentTime--;
            if (TimedTicked != null)
            {
                TimedTicked();
            }
            if (CurrentTime <= 0)
            {
                _updateManager.IsClosedUpdate = true;
            }
        }
    }
}
