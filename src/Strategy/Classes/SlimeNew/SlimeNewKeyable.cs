/*
 * Drives a slime's Animator from its kick state, which is 0 or 1 (the fillers give a new slime
 * a KickCounter of 1). A state of 1 sets the animator bool IsState_1 and 0 clears it. MaxKeys is
 * fixed at 1 and its setter always throws.
 */
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Animation.RunicDoor;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.SlimeNew
{
    public class SlimeNewKeyable<T> : IKeyable where T : PuzzleGameObject
    {
        private Animator _animator;
        private int _state;

        public SlimeNewKeyable(IStrategyConfiguration<T> configuration)
        {
            var baseObject = (PuzzleGameObject) configuration.ComponentMain;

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
                throw new UnityException(ErrorMessages.ErrorNoValidSlimeState);
            }

            _state = keysAmount;
            switch (keysAmount)
            {
                case 0:
                    SetDefaultState();
                    break;
                case 1:
                    _animator.SetBool("IsState_1", true);
                    break;
            }
        }

        private void SetDefaultState()
        {
            _state = 0;
            _animator.SetBool("IsState_1", false);
        }

        public int GetState()
        {
            return _state;
        }

        public int MaxKeys
        {
            get { return 1; }
            set { throw new UnityException(ErrorMessages.ErrorFeatureCanNotBeImplemented); }
        }
    }
}
