/*
 * Exposes a runic door's kick count through its configuration's Keyable without storing it: the
 * getter returns Keyable.GetState and the setter forwards to Keyable.SetState. All validation and
 * side effects of a write therefore come from the keyable. A missing configuration or Keyable
 * throws a door-specific error on each access, because Keyable is read again each time rather than
 * kept.
 */
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.RunicDoor
{
    public class RunicDoorKickable<T> : IKickable where T : PuzzleGameObject
    {
        private readonly IStrategyConfiguration<T> _configuration;

        public RunicDoorKickable(IStrategyConfiguration<T> configuration)
        {
            _configuration = configuration;
        }

        public int KickCounter
        {
            get
            {
                // The constructor accepts a null configuration, and it is caught only on the first
                // read or write.
                if (_configuration == null)
                {
                    throw new UnityException(ErrorMessages.ErrorNullConfigurationRunicDoor);
                }

                if (_configuration.Keyable == null)
                {
                    throw new UnityException(ErrorMessages.ErrorNullManagementDoor);
                }

                return _configuration.Keyable.GetState();
            }
            set
            {
                if (_configuration == null)
                {
                    throw new UnityException(ErrorMessages.ErrorNullConfigurationRunicDoor);
                }

                if (_configuration.Keyable == null)
                {
                    throw new UnityException(ErrorMessages.ErrorNullManagementDoor);
                }

                _configuration.Keyable.SetState(value);
            }
        }
    }
}
