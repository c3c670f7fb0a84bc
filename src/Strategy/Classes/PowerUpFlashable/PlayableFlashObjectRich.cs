/*
 * Starts every ParticleSystem attached directly to the piece's own object, and ignores direction,
 * axis flags and board size: all three Play overloads do the same thing. The flags and
 * FlashDirection are only stored, and Destroy does nothing.
 */
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.PowerUpFlashable
{
    internal class PlayableFlashObjectRich : IPowerUpFlashable
    {
        private readonly PuzzleGameObject _puzzleGameObject;

        public PlayableFlashObjectRich(PuzzleGameObject puzzleGameObject)
        {
            _puzzleGameObject = puzzleGameObject;
        }

        public void Play()
        {
            // GetComponents, unlike GetComponentsInChildren, does not search child objects.
            var particles = _puzzleGameObject.GetComponents<ParticleSystem>();

            foreach (var particle in particles)
            {
                particle.Play();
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

        public bool IsHorizontal { get; set; }
        public bool IsVertical { get; set; }

        public FlashDirectionEnum FlashDirection { get; set; }

        public void Destroy()
        {
        }

        public void DestroyImmediate()
        {
        }
    }
}
