/*
 * A particle flash object that, on wake-up, turns off any attached CFX_AutoDestructShuriken
 * component. It then scales the playback speed of all its particle systems by a configured ratio.
 */
using Assets.Scripts.Configuration.Constants;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.GameObjects.BaseGameObjects
{   
    [RequireComponent(typeof(ParticleSystem))]
    public class FlashObjectRich : PuzzleGameObject
    {
        private float _playBackSpeedRatio;
        private ParticleSystem[] _cachedParticles;

        public FlashObjectRich()
        {
        }

        /// <summary>
        /// The setter multiplies each system's current playbackSpeed rather than assigning it, so
        /// setting 2 twice leaves speeds at four times their starting value. Child systems are
        /// looked up once and cached; GetComponentsInChildren includes this object's own
        /// ParticleSystem.
        /// </summary>
        private float PlayBackSpeedRatio
        {
            get { return _playBackSpeedRatio; }
            set
            {
                _playBackSpeedRatio = value;
                if (_cachedParticles == null)
                {
                    var childParticles = GetComponentsInChildren<ParticleSystem>();
                    _cachedParticles = childParticles;    
                }

                foreach (var particleSystem in _cachedParticles)
                {
                    particleSystem.playbackSpeed *= _playBackSpeedRatio;
                }
            }
        }

        protected override void Awake()
        {
            base.Awake();
            var autoDestructSuriken = GetComponent<CFX_AutoDestructShuriken>();
            if (autoDestructSuriken != null)
            {
                autoDestructSuriken.enabled = false;    
            }
            PlayBackSpeedRatio = GameConstants.FlashPlayBackSpeedRatio;
        }
    }
}
