/*
 * Drives a prison's Animator with a single key: a count of 1 sets IsDestruction and a count of 0
 * clears it. MaxKeys is fixed at 1 and its setter always throws, so SetState accepts only 0 or 1.
 */
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Animation.RunicDoor;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.RunicDoor
{
    public class PrisonKeyable<T> : IKeyable where T : PuzzleGameObject
    {
        private Animator _animator;
        private int _state;

        public PrisonKeyable(Configuration.Interfaces.IStrategyConfiguration<T> configuration)
        {
            var baseObject = (PuzzleGameObject) configuration.ComponentMain;

            // Construction fails at once when the main component's object has no Animator.
            _animator = baseObject.GetComponent<Animator>();
            if (_animator == null)
            {
                throw new UnityException(ErrorMessages.ErrorNullAnimatorObject);
            }

            _state = 0;
        }

        public void SetState(int keysAmount)
        {
            if (keysAmount < 0 || keysAmount > MaxKeys)
            {
                throw new UnityException(ErrorMessages.ErrorNoValidPrisonState);
            }

            // The count is stored before the animator is changed; GetState returns this stored
            // value.
            _state = keysAmount;
            switch (keysAmount)
            {
                case 0:
                    SetDefaultState();
                    break;
                case 1:
                    _animator.SetBool("IsDestruction", true);
                    break;
            }
        }


        private void SetDefaultState()
        {
            _state = 0;
            _animator.SetBool("IsDestruction", false);
        }

        public int GetState()
        {
            return _state;
        }

        public int MaxKeys
        {
            get { return 1; }
            // Setting MaxKeys always throws, so the limit of one key cannot be changed.
            set { throw new UnityException(ErrorMessages.ErrorFeatureCanNotBeImplemented); }
        }
    }
}
