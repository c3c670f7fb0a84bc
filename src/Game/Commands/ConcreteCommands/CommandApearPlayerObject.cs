/*
 * Wraps a player object's appear action as a command. Execute calls Appear on the
 * ActionAreaGameObject. The command then waits for that object to report EventMoveToPositionEnd
 * through its Changed event. When that report arrives, the command unsubscribes and raises
 * EndCommandEvent with EventStopCommandAppearPlayerOject and no payload.
 */
using Assets.Scripts.Animation.Commands.Infrastructure;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Shared;

using System;

using UnityEngine;

namespace Assets.Scripts.Game.Commands.ConcreteCommands
{
    public class CommandApearPlayerObject : IBaseCommand
    {
        #region Fields
        private readonly ActionAreaGameObject _playerObject;
        #endregion

        #region Constructor
        /// <summary>
        /// A null object is rejected here, so every later use of _playerObject can assume it is
        /// set.
        /// </summary>
        public CommandApearPlayerObject(ActionAreaGameObject playerObject)
        {
            if (playerObject == null)
            {
                throw new UnityException(ErrorMessages.ErrorNullActionAreaGameObject);
            }

            _playerObject = playerObject;
            // The subscription is made at construction, not in Execute, so the first move-end
            // reported after this point ends the command.
            _playerObject.Changed += CallBackStopMovement;
        }
        #endregion

        #region Other Methods
        private void CallBackStopMovement(object sender, EventArgsSimple e)
        {
            if (e.Info == EventMessages.EventMoveToPositionEnd)
            {
                // The handler unsubscribes before raising the end event, so EndCommandEvent fires
                // at most once per instance.
                _playerObject.Changed -= CallBackStopMovement;
                OnChanged(EventMessages.EventStopCommandAppearPlayerOject, null);
            }
        }

        public bool CanExecute()
        {
            if (_playerObject != null)
            {
                return true;
            }
            return false;
        }

        public void Execute()
        {
            CanExecute();
            _playerObject.Appear();
        }
        #endregion

        #region Event Methods
        public event EventHandler<EventArgsGeneric<object>> EndCommandEvent;
        private void OnChanged(string eventInfo, object someObject)
        {
            // A local copy is taken so the handler list cannot change between the null check and
            // the call.
            EventHandler<EventArgsGeneric<object>> handler = EndCommandEvent;
            if (handler != null)
            {
                var e = new EventArgsGeneric<object>
                {
                    Info = eventInfo,
                    SomeObject = someObject
                };
                handler(this, e);
            }
        }
        #endregion
    }
}
