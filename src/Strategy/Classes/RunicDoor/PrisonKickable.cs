/*
 * Exposes a prison's kick count as a view onto its configuration's Keyable: reading returns
 * Keyable.GetState, and writing calls Keyable.SetState. The count is never stored here, so every
 * write goes through the keyable's range checks and animation. Both accessors throw when the
 * configuration or its Keyable is missing, and they check on every access because Keyable is read
 * again each time.
 */
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.RunicDoor
{
    public class PrisonKickable<T> : IKickable where T : PuzzleGameObject
    {
        private readonly IStrategyConfiguration<T> _configuration;

        public PrisonKickable(IStrategyConfiguration<T> configuration)
        {
            _configuration = configuration;
        }

        public int KickCounter
        {
            get
            {
                // The constructor accepts a null configuration; the problem shows up only here, on
                // the first read or write.
                if (_configuration == null)
                {
                    throw new UnityException(ErrorMessages.ErrorNullConfigurationPrison);
                }

                if (_configuration.Keyable == null)
                {
                    throw new UnityException(ErrorMessages.ErrorNullManagementPrison);
                }

                return _configuration.Keyable.GetState();
            }
            set
            {
                if (_configuration == null)
                {
                    throw new UnityException(ErrorMessages.ErrorNullConfigurationPrison);
                }

                if (_configuration.Keyable == null)
                {
                    throw new UnityException(ErrorMessages.ErrorNullManagementPrison);
                }

                _configuration.Keyable.SetState(value);
            }
        }
    }
}
