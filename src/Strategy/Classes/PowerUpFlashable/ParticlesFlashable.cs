/*
 * Plays the particle systems that are children of a puzzle piece when a power-up fires, and tints
 * each one with the piece's colour. The no-argument Play picks emitters from the IsVertical and
 * IsHorizontal flags; when neither flag is set it falls back to the single emitter that matches
 * FlashDirection. Play(dimension) aims emitters from the piece's own cell to the board edges.
 * Play(start, end) picks one emitter from the direction between two cells. Emitters are found by
 * comparing child names with CustomUnityNames constants, so the prefab's child names must match
 * those constants.
 */
using System;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.PowerUpFlashable
{
    public class ParticlesFlashable : IPowerUpFlashable
    {
        private readonly PuzzleGameObject _puzzleGameObject;
        /// <summary>
        /// Read only by the no-argument Play when both axis flags are false; it holds the default
        /// enum value until FlashDirection is set.
        /// </summary>
        private FlashDirectionEnum _flashDirection;

        public ParticlesFlashable(PuzzleGameObject puzzleGameObject)
        {
            _puzzleGameObject = puzzleGameObject;
            // Both flags start false, so until a caller sets them, Play() falls back to
            // FlashDirection.
            IsVertical = false;
            IsHorizontal = false;
        }

        public void Play()
        {
            var puzzleType = _puzzleGameObject.Color;
            // Looked up again on every call, and includes the piece's own object; inactive
            // children are skipped by default.
            var particleSystems = _puzzleGameObject.GetComponentsInChildren<ParticleSystem>();

            foreach (var particleSystem in particleSystems)
            {
                // Every child emitter gets the colour, including the ones this call does not
                // start.
                particleSystem.startColor = puzzleType.ConvertToSystemColor();

                // The axis flags are independent, so with both set, all four straight emitters
                // start in one call.
                if (IsVertical)
                {
                    if (particleSystem.name == CustomUnityNames.ParticleTop ||
                        particleSystem.name == CustomUnityNames.ParticleBottom)
                    {
                        particleSystem.Play();
                    }
                }

                if (IsHorizontal)
                {
                    if (particleSystem.name == CustomUnityNames.ParticleLeft ||
                        particleSystem.name == CustomUnityNames.ParticleRight)
                    {
                        particleSystem.Play();
                    }
                }
            }

            // FlashDirection is used only when neither axis flag is set. A direction with no
            // matching child, or one outside the eight handled values, gives null, and nothing
            // plays.
            if (!IsVertical && !IsHorizontal)
            {
                var particleSystem = GetAppropriateSubParticle(particleSystems, _flashDirection);
                if (particleSystem != null)
                {
                    particleSystem.Play();
                }
            }
        }

        /// <summary>
        /// The board size sets the far endpoints of the flashes; see PlaySimpleParticles.
        /// </summary>
        public void Play(GridDimension dimension)
        {
            PlaySimpleParticles(dimension);
        }

        public void Play(Point flashStartPoint, Point flashEndPoint)
        {
            var puzzleType = _puzzleGameObject.Color;
            var particleSystems = _puzzleGameObject.GetComponentsInChildren<ParticleSystem>();
            // The direction is end minus start in grid units; for example, start (2,3) and end
            // (5,3) give (3,0,0), which GetFlashDirectionType turns into a flash direction.
            var direction = new Vector3(flashEndPoint.X - flashStartPoint.X, flashEndPoint.Y - flashStartPoint.Y, 0);

            // When the two points compare equal there is no direction, so nothing is coloured or
            // played.
            if (flashStartPoint == flashEndPoint)
            {
                return;
            }

            var flashDirection = direction.GetFlashDirectionType();
            // Unlike the no-argument path, the result is used without a null check, so the prefab
            // needs a child for every direction GetFlashDirectionType can return.
            var particle = GetAppropriateSubParticle(particleSystems, flashDirection);
            AttachRestrictionPlaneToParticle(particle, flashStartPoint, flashEndPoint);
            particle.startColor = puzzleType.ConvertToSystemColor();
            particle.Play();
        }

        /// <summary>
        /// For each active axis, plays two emitters from the piece's cell toward the two board
        /// edges of its row or column; for example, on a 9x9 board a vertical piece in column 4
        /// aims at (4,0) and (4,8).
        /// </summary>
        private void PlaySimpleParticles(GridDimension dimension)
        {
            var puzzleType = _puzzleGameObject.Color;
            var particleSystems = _puzzleGameObject.GetComponentsInChildren<ParticleSystem>();
            var startPointPowerUp = _puzzleGameObject.Coordinates;

            if (IsVertical)
            {
                // The emitter named ParticleBottom is aimed at row 0, and ParticleTop at the last
                // row, DimY - 1.
                var upperParticle =
                    Array.Find(particleSystems, o => o.name == CustomUnityNames.ParticleBottom);
                upperParticle.startColor = puzzleType.ConvertToSystemColor();
                var upperPoint = new Point(_puzzleGameObject.CoordinateX, 0);
                AttachRestrictionPlaneToParticle(upperParticle, startPointPowerUp, upperPoint);
                upperParticle.Play();

                var lowerParticle =
                    Array.Find(particleSystems, o => o.name == CustomUnityNames.ParticleTop);
                lowerParticle.startColor = puzzleType.ConvertToSystemColor();
                var lowerPoint = new Point(_puzzleGameObject.CoordinateX, dimension.DimY - 1);
                AttachRestrictionPlaneToParticle(lowerParticle, startPointPowerUp, lowerPoint);
                lowerParticle.Play();
            }

            if (IsHorizontal)
            {
                var leftParticle =
                    Array.Find(particleSystems, o => o.name == CustomUnityNames.ParticleLeft);
                leftParticle.startColor = puzzleType.ConvertToSystemColor();
                var leftPoint = new Point(0, _puzzleGameObject.CoordinateY);
                AttachRestrictionPlaneToParticle(leftParticle, startPointPowerUp, leftPoint);
                leftParticle.Play();

                var rightParticle =
                    Array.Find(particleSystems, o => o.name  == CustomUnityNames.ParticleRight);
                rightParticle.startColor = puzzleType.ConvertToSystemColor();
                // The last column index is DimX - 1, so a board 7 wide gives column 6.
                var rightPoint = new Point(dimension.DimX - 1, _puzzleGameObject.CoordinateY);
                AttachRestrictionPlaneToParticle(rightParticle, startPointPowerUp, rightPoint);
                rightParticle.Play();
            }
        }

        private void AttachRestrictionPlaneToParticle(ParticleSystem particle, Point flashStartPoint,
            Point flashEndPoint)
        {
            var rotation = GetRotationForReflectionPlane(flashStartPoint, flashEndPoint);
        }

        /// <summary>
        /// Turns the start-to-end vector into a rotation about Z: diagonal directions by quadrant
        /// first, then straight ones by flash direction, otherwise identity.
        /// </summary>
        private Quaternion GetRotationForReflectionPlane(Point flashStartPoint, Point flashEndPoint)
        {
            var direction = new Vector3(flashEndPoint.X - flashStartPoint.X, flashEndPoint.Y - flashStartPoint.Y, 0);
            // Quadrants 1 to 4 map to 135, -135, -45 and 45 degrees; any other value falls through
            // to the straight-line cases.
            var quadrant = direction.GetQuadrant();

            switch (quadrant)
            {
                case 1:
                    return Quaternion.Euler(0, 0, 135);
                case 2:
                    return Quaternion.Euler(0, 0, -135);
                case 3:
                    return Quaternion.Euler(0, 0, -45);
                case 4:
                    return Quaternion.Euler(0, 0, 45);
            }

            var flashDirection = direction.GetFlashDirectionType();

            switch (flashDirection)
            {
                case FlashDirectionEnum.ParticleHorizontLeft:
                    return Quaternion.Euler(0, 0, -90);
                case FlashDirectionEnum.ParticleHorizontRight:
                    return Quaternion.Euler(0, 0, 90);
                case FlashDirectionEnum.ParticleVerticalBottom:
                    return Quaternion.Euler(0, 0, 0);
                case FlashDirectionEnum.ParticleVerticalTop:
                    return Quaternion.Euler(0, 0, 180);
            }

            // Reached for any direction that neither switch handles.
            return Quaternion.Euler(0, 0, 0);
        }

        /// <summary>
        /// Each of the eight FlashDirectionEnum values maps to one child name, and the first child
        /// with that name is returned; any other value gives null.
        /// </summary>
        private ParticleSystem GetAppropriateSubParticle(ParticleSystem[] particleSystems,
            FlashDirectionEnum flashDirection)
        {
            if (flashDirection == FlashDirectionEnum.ParticleQuadrantFirst)
            {
                return Array.Find(particleSystems, o =>
                    o.name == CustomUnityNames.ParticleQuadrantFirst);
            }
            if (flashDirection == FlashDirectionEnum.ParticleQuadrantSecond)
            {
                return Array.Find(particleSystems, o =>
                    o.name == CustomUnityNames.ParticleQuadrantSecond);
            }
            if (flashDirection == FlashDirectionEnum.ParticleQuadrantThird)
            {
                return Array.Find(particleSystems, o =>
                    o.name == CustomUnityNames.ParticleQuadrantThird);
            }
            if (flashDirection == FlashDirectionEnum.ParticleQuadrantFourth)
            {
                return Array.Find(particleSystems, o =>
                    o.name == CustomUnityNames.ParticleQuadrantFourth);
            }
            if (flashDirection == FlashDirectionEnum.ParticleHorizontRight)
            {
                return Array.Find(particleSystems, o =>
                    o.name == CustomUnityNames.ParticleRight);
            }
            if (flashDirection == FlashDirectionEnum.ParticleHorizontLeft)
            {
                return Array.Find(particleSystems, o =>
                    o.name == CustomUnityNames.ParticleLeft);
            }
            if (flashDirection == FlashDirectionEnum.ParticleVerticalTop)
            {
                return Array.Find(particleSystems, o =>
                    o.name == CustomUnityNames.ParticleTop);
            }
            if (flashDirection == FlashDirectionEnum.ParticleVerticalBottom)
            {
                return Array.Find(particleSystems, o =>
                    o.name == CustomUnityNames.ParticleBottom);
            }

            return null;
        }


        public bool IsHorizontal { get; set; }
        public bool IsVertical { get; set; }

        /// <summary>
        /// Set this before calling Play() with both axis flags false.
        /// </summary>
        public FlashDirectionEnum FlashDirection
        {
            get { return _flashDirection; }
            set { _flashDirection = value; }
        }

        /// <summary>
        /// This class creates no objects of its own, so there is nothing to remove.
        /// </summary>
        public void Destroy()
        {
        }

        public void DestroyImmediate()
        {
        }
    }
}
