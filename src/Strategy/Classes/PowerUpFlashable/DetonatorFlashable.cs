/*
 * Power-up flash that plays the main game object's audio and explodes its Detonator component.
 * Every Play overload ignores its arguments and does the same thing. The direction flags start
 * false and, like FlashDirection, are only stored, and both destroy methods do nothing.
 */
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;

namespace Assets.Scripts.Strategy.Classes.PowerUpFlashable
{
    public class DetonatorFlashable<T> : IPowerUpFlashable
        where T : PuzzleGameObject
    {
        private readonly PuzzleGameObject _puzzleGameObject;
        private FlashDirectionEnum _flashDirection;

        public DetonatorFlashable(IStrategyConfiguration<T> configuration)
        {
            IsHorizontal = false;
            IsVertical = false;
            IsDiagonal = false;
            _puzzleGameObject = configuration.ComponentMain;
        }

        /// <summary>
        /// Expects the main object to carry a Detonator component and an audio source; the sound
        /// starts before the explosion.
        /// </summary>
        public void Play()
        {
            var detonator = _puzzleGameObject.GetComponent<Detonator>();
            _puzzleGameObject.gameObject.audio.Play();
            detonator.Explode();
        }

        public void Play(GridDimension dimension)
        {
            Play();
        }

        public void Play(Point flashStartPoint, Point flashEndPoint)
        {
            Play();
        }
        public bool IsHorizontal { get; set; }

        public bool IsVertical { get; set; }

        public bool IsDiagonal { get; set; }

        public FlashDirectionEnum FlashDirection
        {
            get => _flashDirection;
            set => _flashDirection = value;
        }

        public void Destroy()
        {
            
        }

        public void DestroyImmediate()
        {
        }
    }
}
