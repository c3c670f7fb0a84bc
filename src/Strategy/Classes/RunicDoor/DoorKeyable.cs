/*
 * Drives a door's Animator from the number of keys collected. SetState checks the count against
 * MaxKeys, stores it, and sets animator bools so that the final key always shows IsState_3,
 * whatever MaxKeys is. Reaching the final key also starts a timer, and when that timer stops, the
 * door-opened event is raised on the piece. MaxKeys must be set before the first SetState.
 */
using Assets.Scripts.Animation.Timer;
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Animation.RunicDoor;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.RunicDoor
{
    public class DoorKeyable<T> : IKeyable where T : PuzzleGameObject
    {
        private readonly PuzzleGameObject _baseObject;
        private Animator _animator;
        private int _state;

        public DoorKeyable(IStrategyConfiguration<T> configuration)
        {
            _baseObject = (PuzzleGameObject) configuration.ComponentMain;
            // The Animator must be on the same object as the main component; if it is missing,
            // construction fails rather than the first key.
            _animator = configuration.ComponentMain.GetComponent<Animator>();

            if (_animator == null)
            {
                throw new UnityException(ErrorMessages.ErrorNullAnimatorObject);
            }

            _state = 0;
        }

        public int MaxKeys { get; set; }

        public void SetState(int keysAmount)
        {
            // A MaxKeys of zero, the property's default, is rejected outright, so a door whose
            // MaxKeys was never set cannot change state.
            if (MaxKeys == 0)
            {
                throw new UnityException(ErrorMessages.ErrorRunicDoorKeyAmountIsMoreThanThreeOrZero);
            }

            // Valid counts are 0 through MaxKeys inclusive; for example, with MaxKeys 2 a count of
            // 3 throws and the stored state stays as it was.
            if (keysAmount < 0 || keysAmount > MaxKeys)
            {
                throw new UnityException(ErrorMessages.ErrorNoValidRuneDoorState);
            }

            _state = keysAmount;

            // Bools are only set true here and are cleared only by a count of 0, so earlier stages
            // stay set as later ones are added. A MaxKeys above 3 stores the count but changes no
            // animation.
            if (MaxKeys == 3)
            {
                switch (keysAmount)
                {
                    case 0:
                        SetDefaultState();
                        break;
                    case 1:
                        _animator.SetBool("IsState_1", true);
                        break;
                    case 2:
                        _animator.SetBool("IsState_2", true);
                        break;
                    case 3:
                        SetAndStartWaitingCommand();
                        _animator.SetBool("IsState_3", true);
                        break;
                }
            }

            // With two keys, IsState_2 is skipped: the second key goes straight to IsState_3.
            if (MaxKeys == 2)
            {
                switch (keysAmount)
                {
                    case 0:
                        SetDefaultState();
                        break;
                    case 1:
                        _animator.SetBool("IsState_1", true);
                        break;
                    case 2:
                        SetAndStartWaitingCommand();
                        _animator.SetBool("IsState_3", true);
                        break;
                }
            }

            if (MaxKeys == 1)
            {
                switch (keysAmount)
                {
                    case 0:
                        SetDefaultState();
                        break;
                    case 1:
                        SetAndStartWaitingCommand();
                        _animator.SetBool("IsState_3", true);
                        break;
                }
            }
        }

        private void SetAndStartWaitingCommand()
        {
            // Each call that reaches the final count creates a new timer, so repeating that count
            // raises the opened event again.
            var timer = new DecimalSecondsTimer(_baseObject, 1.5f, 0.1f);
            timer.StopTimerEvent += OnStopDecimalTimer;
            timer.Start();
        }

        private void OnStopDecimalTimer(object sender, EventArgsSimple e)
        {
            _baseObject.OnChanged(EventMessages.EventRunicDoorOpened, null);
        }

        public int GetState()
        {
            return _state;
        }

        private void SetDefaultState()
        {
            _state = 0;
            _animator.SetBool("IsState_1", false);
            _animator.SetBool("IsState_2", false);
            _animator.SetBool("IsState_3", false);
        }
    }
}
