/*
 * Exposes a slime's kick count through its configuration's Keyable without storing it: the
 * getter returns Keyable.GetState and the setter forwards to Keyable.SetState. A missing
 * configuration or Keyable throws a slime-specific error on each access.
 */
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.SlimeNew
{
    public class SlimeNewKickable<T> : IKickable where T : PuzzleGameObject
    {
        private readonly IStrategyConfiguration<T> _configuration;

        public SlimeNewKickable(IStrategyConfiguration<T> configuration)
        {
            _configuration = configuration;
        }

        public int KickCounter
        {
            get
            {
                if (_configuration == null)
                {
                    throw new UnityException(ErrorMessages.ErrorNullConfigurationSlimeNew);
                }

                if (_configuration.Keyable == null)
                {
                    throw new UnityException(ErrorMessages.ErrorNullManagementSlimeNew);
                }

                return _configuration.Keyable.GetState();
            }
            set
            {
                if (_configuration == null)
                {
                    throw new UnityException(ErrorMessages.ErrorNullConfigurationSlimeNew);
                }

                if (_configuration.Keyable == null)
                {
                    throw new UnityException(ErrorMessages.ErrorNullManagementSlimeNew);
                }

                _configuration.Keyable.SetState(value);
            }
        }
    }
}
