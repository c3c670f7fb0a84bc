/*
 * Creates a separate explosion object at the power-up's cell through the object storage and plays
 * it once, rather than animating the power-up itself. Play creates an object of the configured
 * type on the configured flash area and turns off looping on all its particle systems. It moves
 * the object to the 3D layer when the area is Free, plays it, and raises the explosion-sound event
 * if the new object's configuration has sound on. All Play overloads share this path.
 */
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.PowerUpFlashable
{
    public class RichExplosionSystemFlashable<T> : IPowerUpFlashable where T : PuzzleGameObject
    {
        private readonly IStrategyConfiguration<T> _configuration;
        private readonly ObjectTypeEnum _flashObjectRichType;
        private readonly IObjectStorage<T> _objectsStorage;
        private readonly PuzzleGameObject _puzzleObject;
        /// <summary>
        /// Assigned on each Play; a second Play replaces it, so Destroy removes only the most
        /// recent explosion.
        /// </summary>
        private T _singleFlashObject;

        public RichExplosionSystemFlashable(IStrategyConfiguration<T> configuration, ObjectTypeEnum flashObjectRichType,
            IObjectStorage<T> objectsStorage)
        {
            _configuration = configuration;
            _puzzleObject = (PuzzleGameObject) _configuration.ComponentMain;
            _flashObjectRichType = flashObjectRichType;
            _objectsStorage = objectsStorage;
            IsVertical = false;
            IsHorizontal = false;
        }

        public bool IsHorizontal { get; set; }

        public bool IsVertical { get; set; }
        public FlashDirectionEnum FlashDirection { get; set; }

        public void Destroy()
        {
            // Null until Play has run, so calling Destroy first does nothing.
            if (_singleFlashObject != null)
            {
                _singleFlashObject.DestroyPuzzleObject();
            }
        }

        public void DestroyImmediate()
        {
            if (_singleFlashObject != null)
            {
                _singleFlashObject.DestroyPuzzleObject();
            }
        }

        public void Play()
        {
            var layerType = _configuration.FlashArea;

            var startPointPowerUp = _puzzleObject.Coordinates;
            _objectsStorage.AddGameObject(_flashObjectRichType, startPointPowerUp, out _singleFlashObject,
                layerType, false);

            // Looping is turned off so the explosion runs one cycle and then stops.
            SetLoopModeForExplosionSystem(_singleFlashObject);

            if (layerType == FlashAreaEnum.Free)
            {
                _singleFlashObject.gameObject.SetGameObjectTo3DLayer();
            }

            _singleFlashObject.Play();
            if (_singleFlashObject.Configuration.IsSoundActive)
            {
                _puzzleObject.OnChanged(EventMessages.EventSoundExplosionPlayed, null);
            }
        }

        private void SetLoopModeForExplosionSystem(PuzzleGameObject explosionPuzzleObject)
        {
            var particleSystems = explosionPuzzleObject.GetComponentsInChildren<ParticleSystem>();

            if (particleSystems.Length == 0)
            {
                return;
            }

            foreach (var particleSystem in particleSystems)
            {
                particleSystem.loop = false;
            }
        }

        public void Play(GridDimension dimension)
        {
            Play();
        }

        public void Play(Point flashStartPoint, Point flashEndPoint)
        {
            Play();
        }
    }
}
