/*
 * A power-up flash that does nothing: every Play and destroy method is empty, and the direction
 * flags start false and are only stored for callers to read.
 */
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;

namespace Assets.Scripts.Strategy.Classes.PowerUpFlashable
{
    public class NoPowerUpFlashable : IPowerUpFlashable
    {
        private readonly PuzzleGameObject _puzzleObject;
        private FlashDirectionEnum _flashDirection;

        public NoPowerUpFlashable()
        {
            IsHorizontal = false;
            IsVertical = false;
            IsDiagonal = false;
        }

        public void Play()
        {
        }

        public void Play(GridDimension dimension)
        {
        }

        public void Play(Point flashStartPoint, Point flashEndPoint)
        {
        }
        public bool IsHorizontal { get; set; }

        public bool IsVertical { get; set; }

        public bool IsDiagonal { get; set; }

        /// <summary>
        /// The direction is kept only so callers can read back what they set; nothing here acts on
        /// it.
        /// </summary>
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
