/*
 * Wraps another IMovable so that a flash movement appears as particle objects flying from the main
 * object's cell to a target cell, and forwards every other IMovable member to the wrapped movable.
 * MoveToPosition checks the movement character and the main object's color, then starts a
 * coroutine on the main object. The single-particle path spawns one particle from the object
 * storage, and the multiple-particle path spawns one particle per cell of distance, 0.04 seconds
 * apart. Each particle takes the main object's color, is set to loop, is played and is sent to the
 * target, and its Changed event reports when it arrives. In the multiple path, arrivals are
 * counted against the spawned count; when they match, all particles are destroyed one by one
 * before IsAtMoving goes false, and CustomUpdate ticks live particles only while IsAtMoving is
 * true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Animation.Interfaces.Common;
using Assets.Scripts.Strategy.Interfaces;
using Assets.Scripts.Animation.PlayerObjects;

namespace Assets.Scripts.Strategy.Classes.Movable
{
    public class RichParticleSystemMovable<T> : IPlayerObject, IMovable
        where T : PuzzleGameObject
    {
        /// <summary>
        /// Main component taken from the configuration; it supplies the start coordinates and the
        /// color, and it hosts every coroutine started here.
        /// </summary>
        private readonly PuzzleGameObject _managerPuzzleObject;
        private readonly IObjectStorage<T> _objectStorage;
        private readonly ObjectTypeEnum _flashObjectRichType;
        /// <summary>
        /// Particles spawned by the current movement. Each flash MoveToPosition clears it,
        /// CustomUpdate ticks its entries and DestructSingleFlashObjects empties it.
        /// </summary>
        private readonly List<PuzzleGameObject> _listOfSingleFlashes;
        /// <summary>
        /// Set true when a particle coroutine starts; set false when a single particle arrives or
        /// after the multiple-particle teardown finishes.
        /// </summary>
        private bool _isAtMoving;
        private readonly IMovable _parentBaseMovableDecoration;
        private GridDimension _dimension;
        private MovementCharacterEnum _movementCharacter;
        /// <summary>
        /// The events counters count how many sweeps toward the row or column ends were started (0
        /// to 2); the local counters are only ever reset to zero.
        /// </summary>
        private int _localHorizontCounter;
        private int _eventsHorizontCounter;
        private int _localVerticalCounter;
        private int _eventsVerticalCounter;
        /// <summary>
        /// Number of particles the multiple-particle coroutine spawns, taken from GetRange;
        /// _counterMultipleParticles counts arrivals against it.
        /// </summary>
        private int _rangeMultipleParticles;
        private int _counterMultipleParticles;

        public RichParticleSystemMovable(IStrategyConfiguration<T> configuration,
                                         IMovable parentBaseMovableDecoration,
                                         ObjectTypeEnum flashObjectRichType,
                                         IObjectStorage<T> objectStorage)
        {
            _managerPuzzleObject = configuration.ComponentMain;
            _parentBaseMovableDecoration = parentBaseMovableDecoration;
            _flashObjectRichType = flashObjectRichType;
            _objectStorage = objectStorage;
            // The grid dimension is read from the storage once, here, and fixes the row and column
            // ends used by the sweep enumerators.
            _dimension = _objectStorage.Dimension;
            _listOfSingleFlashes = new List<PuzzleGameObject>();
        }

        /// <summary>
        /// Characters whose name does not start with "Flash" are logged as an error, but processing
        /// continues, and a color of Undefined throws. A target equal to the current coordinates
        /// starts nothing. A flash character other than the two particle systems falls through
        /// without any action.
        /// </summary>
        public void MoveToPosition(Point point, MovementCharacterEnum movementCharacter)
        {
            // The list is cleared first, so particles from an earlier movement can no longer be
            // reached through it.
            _listOfSingleFlashes.Clear();
            _movementCharacter = movementCharacter;
            if (!_movementCharacter.ToString().StartsWith("Flash"))
            {
                UnityEngine.Debug.LogError(ErrorMessages.ErrorCallFlashMovableInNonRightContext);
            }

            if (_managerPuzzleObject.Color == ColorEnum.Undefined)
            {
                throw new UnityEngine.UnityException(ErrorMessages.ErrorNoValidColor);
            }

            var localPoint = _managerPuzzleObject.Coordinates;

            if (_movementCharacter == MovementCharacterEnum.FlashSystemMultipleParticles)
            {
                if (localPoint == point)
                {
                    return;
                }

                _managerPuzzleObject.StartCoroutine(MoveToPositionMultipleParticlesEnumerator(localPoint, point));
                return;
            }

            if (_movementCharacter == MovementCharacterEnum.FlashSystemSingleParticle)
            {
                if (localPoint == point)
                {
                    return;
                }

                _managerPuzzleObject.StartCoroutine(MoveToPositionSingleParticlesEnumerator(localPoint, point));
                return;
            }
        }

        /// <summary>
        /// Starts multiple-particle sweeps from the main object toward both ends of startPoint's
        /// row and skips an end that equals startPoint. For example, on a grid 8 wide starting at
        /// (0,3), only the sweep to (7,3) starts, and the counter ends at 1. For other characters
        /// it only resets the counters.
        /// </summary>
        private IEnumerator MoveToPositionHorizontalEnumerator(Point startPoint)
        {
            var leftPoint = new Point(0, startPoint.Y);
            var rightPoint = new Point(_dimension.DimX - 1, startPoint.Y);

            _eventsHorizontCounter = 0;
            _localHorizontCounter = 0;
            if (_movementCharacter == MovementCharacterEnum.FlashSystemMultipleParticles)
            {
                if (leftPoint != startPoint)
                {
                    _managerPuzzleObject.StartCoroutine(MoveToPositionMultipleParticlesEnumerator(_managerPuzzleObject.Coordinates, leftPoint));
                    _eventsHorizontCounter += 1;
                }

                if (rightPoint != startPoint)
                {
                    _managerPuzzleObject.StartCoroutine(MoveToPositionMultipleParticlesEnumerator(_managerPuzzleObject.Coordinates, rightPoint));
                    _eventsHorizontCounter += 1;
                }
            }
            
            yield return null;
        }

        /// <summary>
        /// Same as the horizontal version but along startPoint's column, with ends at Y = 0 and Y =
        /// DimY - 1.
        /// </summary>
        private IEnumerator MoveToPositionVerticalEnumerator(Point startPoint)
        {

            var botPoint = new Point(startPoint.X, 0);
            var topPoint = new Point(startPoint.X, _dimension.DimY - 1);

            _eventsVerticalCounter = 0;
            _localVerticalCounter = 0;
            if (_movementCharacter == MovementCharacterEnum.FlashSystemMultipleParticles)
            {
                if (botPoint != startPoint)
                {
                    _managerPuzzleObject.StartCoroutine(MoveToPositionMultipleParticlesEnumerator(_managerPuzzleObject.Coordinates, botPoint));
                    _eventsVerticalCounter += 1;
                }

                if (topPoint != startPoint)
                {
                    _managerPuzzleObject.StartCoroutine(MoveToPositionMultipleParticlesEnumerator(_managerPuzzleObject.Coordinates, topPoint));
                    _eventsVerticalCounter += 1;
                }
            }
            
            yield return null;
        }

        /// <summary>
        /// Undefined is not a flash character, so the main overload logs its error and starts no
        /// particles.
        /// </summary>
        public void MoveToPosition(int coordinateX, int coordinateY)
        {
            var point = new Point(coordinateX, coordinateY);
            MoveToPosition(point, MovementCharacterEnum.Undefined);
        }

        /// <summary>
        /// Float moves and track-list moves go to the wrapped movable unchanged.
        /// </summary>
        public void MoveToPosition(FloatPoint point, MovementCharacterEnum movementCharacter)
        {
            _parentBaseMovableDecoration.MoveToPosition(point, movementCharacter);
        }

        public void MoveByOwnTrackList()
        {
            _parentBaseMovableDecoration.MoveByOwnTrackList();
        }

        public void MoveByOwnTrackListFloat()
        {
            _parentBaseMovableDecoration.MoveByOwnTrackListFloat();
        }

        /// <summary>
        /// Particles are ticked only while a movement is in progress, and null entries are skipped.
        /// </summary>
        public void CustomUpdate()
        {
            if (_isAtMoving)
            {
                for (var i = 0; i < _listOfSingleFlashes.Count; i++)
                {
                    var puzzleObject = _listOfSingleFlashes[i];
                    if (puzzleObject != null)
                    {
                        _listOfSingleFlashes[i].CustomUpdate();
                    }
                }
            }
        }

        public bool IsAtMoving => _isAtMoving;

        public MovementCharacterEnum MovementCharacter
        {
            get => _movementCharacter;
            set => _movementCharacter = value;
        }

        public bool IsAtScaleDown => _parentBaseMovableDecoration.IsAtScaleDown;

        public bool IsAtScaleGrow => _parentBaseMovableDecoration.IsAtScaleGrow;

        public bool IsAtTransparencyGrow => false;

        public bool IsAtOwnTrackList => _parentBaseMovableDecoration.IsAtOwnTrackList;

        public bool IsAtOwnTrackListFloat => _parentBaseMovableDecoration.IsAtOwnTrackListFloat;

        /// <summary>
        /// These state properties read and write the wrapped movable's values, so both objects
        /// share one state.
        /// </summary>
        public PuzzleGameObject PuzzleObject
        {
            get => _parentBaseMovableDecoration.PuzzleObject;
            set { _parentBaseMovableDecoration.PuzzleObject = value; }
        }

        public ActionAreaGameObject PlayerObject
        {
            get => _parentBaseMovableDecoration.PlayerObject;
            set { _parentBaseMovableDecoration.PlayerObject = value; }
        }

        public List<Point> OwnTrackList
        {
            get => _parentBaseMovableDecoration.OwnTrackList;
            set { _parentBaseMovableDecoration.OwnTrackList = value; }
        }

        public Point StartPosition
        {
            get => _parentBaseMovableDecoration.StartPosition;
            set { _parentBaseMovableDecoration.StartPosition = value; }
        }

        public List<FloatPoint> OwnTrackListFloat
        {
            get => _parentBaseMovableDecoration.OwnTrackListFloat;
            set { _parentBaseMovableDecoration.OwnTrackListFloat = value; }
        }

        public FloatPoint StartPositionFloat
        {
            get => _parentBaseMovableDecoration.StartPositionFloat;
            set { _parentBaseMovableDecoration.StartPositionFloat = value; }
        }

        public Point TrackDestination
        {
            get => _parentBaseMovableDecoration.TrackDestination;
            set { _parentBaseMovableDecoration.TrackDestination = value; }
        }

        public void ScaleDown()
        {
            _parentBaseMovableDecoration.ScaleDown();
        }

        public void ScaleGrow()
        {
            _parentBaseMovableDecoration.ScaleGrow();
        }

        public void TransparencyGrow()
        {
            _parentBaseMovableDecoration.TransparencyGrow();
        }

        /// <summary>
        /// After a 0.02-second delay, spawns one particle at startPoint, colors it, plays it and
        /// sends it to endPoint at speed 0.07. OnStopParticleSingle is attached so that it destroys
        /// the particle on arrival. The particle itself is moved with the multiple-particles
        /// character.
        /// </summary>
        private IEnumerator MoveToPositionSingleParticlesEnumerator(Point startPoint, Point endPoint)
        {
            _isAtMoving = true;

            yield return new UnityEngine.WaitForSeconds(.02f);

            _objectStorage.AddGameObject(_flashObjectRichType, startPoint, out T particlePuzzleObject, FlashAreaEnum.SpecialParticle);
            SetLoopModeForParticleSystem(particlePuzzleObject);
            particlePuzzleObject.Color = _managerPuzzleObject.Color;
            particlePuzzleObject.Play();
            particlePuzzleObject.MoveToPosition(endPoint, MovementCharacterEnum.FlashSystemMultipleParticles);
            particlePuzzleObject.Speed = .07f;
         
            _listOfSingleFlashes.Add(particlePuzzleObject);

            particlePuzzleObject.Changed += OnStopParticleSingle;
            yield return new UnityEngine.WaitForSeconds(.04f);
        }

        /// <summary>
        /// Sets every ParticleSystem under the particle object to loop, so it keeps emitting until
        /// the object is destroyed.
        /// </summary>
        private void SetLoopModeForParticleSystem(PuzzleGameObject particlePuzzleObject)
        {
            var ps = particlePuzzleObject.GetComponentsInChildren<UnityEngine.ParticleSystem>();

            if (ps.Length == 0)
            {
                return;
            }

            foreach (var t in ps)
            {
                t.loop = true;
            }
        }

        /// <summary>
        /// Spawns GetRange(start, end) particles, one every 0.04 seconds, all starting at
        /// startPoint and heading for endPoint. For example, from (2,5) to (6,5) the range is 4, so
        /// four particles launch over about 0.16 seconds. It resets the arrival counter that
        /// OnStopParticleMultiple compares with this range.
        /// </summary>
        private IEnumerator MoveToPositionMultipleParticlesEnumerator(Point startPoint, Point endPoint)
        {
            _isAtMoving = true;
            _rangeMultipleParticles = GetRange(startPoint, endPoint);
            _counterMultipleParticles = 0;

            for (var i = 0; i < _rangeMultipleParticles; i++)
            {
                _objectStorage.AddGameObject(_flashObjectRichType, startPoint, out T particlePuzzleObject, FlashAreaEnum.SpecialParticle);
                SetLoopModeForParticleSystem(particlePuzzleObject);
                SetStartLifeTime(particlePuzzleObject);

                particlePuzzleObject.Color = _managerPuzzleObject.Color;

                _listOfSingleFlashes.Add(particlePuzzleObject);

                particlePuzzleObject.Play();
                particlePuzzleObject.MoveToPosition(endPoint, MovementCharacterEnum.FlashSystemMultipleParticles);
                particlePuzzleObject.Speed = .07f;

                yield return new UnityEngine.WaitForSeconds(.04f);
                particlePuzzleObject.Changed += OnStopParticleMultiple;
            }
        }

        /// <summary>
        /// Gives each child ParticleSystem a start lifetime of 2.5 seconds; only the
        /// multiple-particle path calls this.
        /// </summary>
        private void SetStartLifeTime(PuzzleGameObject particlePuzzleObject)
        {
            var ps = particlePuzzleObject.GetComponentsInChildren<UnityEngine.ParticleSystem>();

            if (ps.Length == 0)
            {
                return;
            }

            foreach (var t in ps)
            {
                t.startLifetime = 2.5f;
            }
        }

        /// <summary>
        /// Counts only move-end events, from any particle. When the count reaches the spawned
        /// range, it starts the teardown coroutine.
        /// </summary>
        private void OnStopParticleMultiple(object sender, EventArgsGeneric<object> e)
        {
            if (e.Info == EventMessages.EventMoveToPositionEnd)
            {
                _counterMultipleParticles++;
                if (_counterMultipleParticles == _rangeMultipleParticles)
                {
                    _managerPuzzleObject.StartCoroutine(DestructAllSingleFlashObjectsAndNotify());
                }
            }
        }

        /// <summary>
        /// Waits for the teardown to finish before clearing the moving state, so IsAtMoving stays
        /// true until every particle has been destroyed.
        /// </summary>
        private IEnumerator DestructAllSingleFlashObjectsAndNotify()
        {
            yield return _managerPuzzleObject.StartCoroutine(DestructSingleFlashObjects());
            
            yield return _managerPuzzleObject.StartCoroutine(NotifyEndWork());
        }

        /// <summary>
        /// Waits until the end of the frame, then resets the counter and IsAtMoving, which also
        /// stops CustomUpdate from ticking particles.
        /// </summary>
        private IEnumerator NotifyEndWork()
        {
            yield return new UnityEngine.WaitForEndOfFrame();
            _counterMultipleParticles = 0;
            _isAtMoving = false;
        }

        /// <summary>
        /// Destroys particles from the front of the list, unsubscribing each one first, with 0.4
        /// seconds after each; four particles take about 1.6 seconds. Each entry is removed from
        /// the list before it is destroyed, so CustomUpdate never reaches a destroyed entry.
        /// </summary>
        private IEnumerator DestructSingleFlashObjects()
        {
            while (_listOfSingleFlashes.Count > 0)
            {
                var singleFlash = _listOfSingleFlashes[0];
                singleFlash.Changed -= OnStopParticleMultiple;
                _listOfSingleFlashes.Remove(singleFlash);
                singleFlash.DestroyPuzzleObject();
                yield return new UnityEngine.WaitForSeconds(.4f);
            }
        }

        /// <summary>
        /// Distance in cells along the move's axis. It uses the Y difference when the helper
        /// classifies the vector as vertical bottom or top, and the X difference otherwise, always
        /// as an absolute value. For example, for (3,7) to (3,2), if classified as vertical, the
        /// range is |2 - 7| = 5.
        /// </summary>
        private int GetRange(Point startPoint, Point endPoint)
        {
            int range;
            var vector = new Vector(endPoint.X - startPoint.X, endPoint.Y - startPoint.Y);
            var directionflashType = Helper.GetFlashDirectionType(vector);

            if (directionflashType == FlashDirectionEnum.ParticleVerticalBottom || directionflashType == FlashDirectionEnum.ParticleVerticalTop)
            {
                range = endPoint.Y - startPoint.Y;
            }
            else
            {
                range = endPoint.X - startPoint.X;
            }

            return UnityEngine.Mathf.Abs(range);
        }

        /// <summary>
        /// On a move-end event, destroys the particle that sent it and clears IsAtMoving, but only
        /// while the current character is one of the two particle systems.
        /// </summary>
        private void OnStopParticleSingle(object sender, EventArgsGeneric<object> e)
        {
            var puzzleObject = (PuzzleGameObject) sender;
            if (e.Info == EventMessages.EventMoveToPositionEnd)
            {
                if (_movementCharacter == MovementCharacterEnum.FlashSystemMultipleParticles ||
                    _movementCharacter == MovementCharacterEnum.FlashSystemSingleParticle)
                {
                    puzzleObject.DestroyPuzzleObject();
                    _isAtMoving = false;
                }
            }
        }
    }
}
