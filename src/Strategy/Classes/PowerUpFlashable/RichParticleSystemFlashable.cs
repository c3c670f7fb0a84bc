/*
 * Moves the power-up piece itself across the board through its configuration's Movable, rather
 * than playing particles, and then raises the particle-sound event. Play() moves the piece from
 * its current coordinates with the vertical and/or horizontal movement style, one for each flag
 * that is set. Play(start, end) moves it to the end point with the movable's current movement
 * style and ignores start.
 */
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.PowerUpFlashable
{
    public class RichParticleSystemFlashable<T> : IPowerUpFlashable where T : PuzzleGameObject
    {
        private readonly PuzzleGameObject _puzzleObject;

        public RichParticleSystemFlashable(IStrategyConfiguration<T> configuration)
        {
            _puzzleObject = (PuzzleGameObject) configuration.ComponentMain;
            IsVertical = false;
            IsHorizontal = false;
        }

        public bool IsHorizontal { get; set; }

        public bool IsVertical { get; set; }
        public FlashDirectionEnum FlashDirection { get; set; }

        public void Destroy()
        {
        }

        public void DestroyImmediate()
        {
        }

        public void Play()
        {
            var configuration = _puzzleObject.Configuration;
            var movable = configuration.Movable;

            // With both flags set, MoveToPosition is called twice, vertical first; with neither
            // set, nothing moves but the sound event still fires.
            if (IsVertical)
            {
                movable.MoveToPosition(_puzzleObject.Coordinates, MovementCharacterEnum.GoVert);
            }

            if (IsHorizontal)
            {
                movable.MoveToPosition(_puzzleObject.Coordinates, MovementCharacterEnum.GoHorizont);
            }

            _puzzleObject.OnChanged(EventMessages.EventSoundParticlePlayed, null);
        }

        public void Play(GridDimension dimension)
        {
            Play();
        }

        public void Play(Point flashStartPoint, Point flashEndPoint)
        {
            var configuration = _puzzleObject.Configuration;
            var movable = configuration.Movable;
            movable.MoveToPosition(flashEndPoint, movable.MovementCharacter);
            _puzzleObject.OnChanged(EventMessages.EventSoundParticlePlayed, null);
        }
    }
}
