/*
 * Base for single player commands. A subclass sets _Duration, and Execute creates a timer once
 * through InitCommandTimer and sets an animation flag on the player object. When the timer raises
 * StopTimerEvent, OnStopTimer lets the subclass reset its flag, clears _IsAtExecution and raises
 * EndCommandEvent with the timer's info and the player object. CanExecute stays false from Execute
 * until that stop, so a broker or pack will not start the same command twice.
 */
using System;

using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Animation.Timer;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Animation.Commands.Infrastructure
{
    /// <summary>
    /// This class is the one for implementing all concrete commands.
    /// It solves next tasks:
    /// - check state by managing flags
    /// - return identifier for victory object
    /// </summary>
    public abstract class BasePlayerCommand : IBaseCommand
    {
        #region Fields

        /// <summary>
        /// Set by each subclass constructor from the role-specific animation time and passed to
        /// InitCommandTimer; the base implementation hands it to FramedTimer.
        /// </summary>
        protected int _Duration;
        protected readonly ICoroutine _Updater;
        protected readonly ActionAreaGameObject _PlayerObject;
        protected ITimer _Timer;

        protected bool _IsAtExecution;

        #endregion Fields

        #region Constructors and Destructors

        protected BasePlayerCommand(ICoroutine updater, ActionAreaGameObject basePlayerObject)
        {
            // Only the player object is checked; a null updater is stored as given.
            if (basePlayerObject == null)
            {
                throw new UnityEngine.UnityException(ErrorMessages.ErrorNullActionAreaGameObject);
            }
            _Updater = updater;
            _PlayerObject = basePlayerObject;
        }

        #endregion Constructors and Destructors

        #region Properties

        public float Duration
        {
            get
            {
                return _Duration;
            }
        }

        #endregion Properties

        #region Module public methods

        public abstract void Execute();

        #endregion

        #region Module protected methods

        public event EventHandler<EventArgsGeneric<object>> EndCommandEvent;

        public bool CanExecute()
        {
            return !_IsAtExecution && _PlayerObject != null;
        }

        /// <summary>
        /// The order matters: the flag is reset and _IsAtExecution is cleared before
        /// EndCommandEvent is raised, so a listener that reacts by checking CanExecute already sees
        /// this command as free again.
        /// </summary>
        protected void OnStopTimer(object sender, EventArgsSimple e)
        {
            SetDefaultState();
            _IsAtExecution = false;
            OnChanged(e.Info, _PlayerObject);
        }

        protected abstract void SetDefaultState();

        /// <summary>
        /// Initialize the Timer for this command, if it is necessarily
        /// </summary>
        /// <param name="concreteCommandDuration">the duration for concrete command</param>
        protected virtual void InitCommandTimer(int concreteCommandDuration)
        {
            // A timer is built only on the first run and then reused, so repeated executions do
            // not stack extra StopTimerEvent handlers.
            if (_Timer != null)
            {
                return;
            }
            _Timer = new FramedTimer(_Updater, concreteCommandDuration);
            _Timer.StopTimerEvent += OnStopTimer;
        }

        protected void OnChanged(string eventInfo, object someObject)
        {
            if (EndCommandEvent != null)
            {
                var evntArgs = new EventArgsGeneric<object> { Info = eventInfo, SomeObject = someObject };
                EndCommandEvent(this, evntArgs);
            }
        }

        #endregion
    }
}
