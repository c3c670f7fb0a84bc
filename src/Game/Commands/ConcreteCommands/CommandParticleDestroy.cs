/*
 * Plays a particle along a ray and removes the objects it crosses, with optional handling of
 * digging obstacles. CanExecute collects the ray's points through color-based object validation,
 * drops runic doors and their keys, and sets _EndPoint. Execute then works out which points must
 * end up empty. With smart digging, digging obstacles are counted into _DiggingsCount and left out
 * of that set. Single and MultipleMoving play a moving particle while a coroutine removes objects,
 * then wait for both destruction and movement to finish. TrackAppearing spawns a looping effect at
 * each point as it removes, and Independent spawns one standalone effect that is removed 0.5 s
 * after completion. Every mode finishes through OnChanged with the end event.
 */
using System;
using Assets.Scripts.Game.Commands.Contexts;
using Assets.Scripts.Game.Commands.Infrastructure;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Game.Commands.ConcreteCommands
{
    /// <summary>
    /// Play particle effect and flash of matches.
    /// </summary>
    public class CommandParticleDestroy : BaseFlashCommand
    {
        /// <summary>
        /// Context information for particle effect
        /// </summary>
        private readonly ParticleContext _particleContext;

        /// <summary>
        /// Particle object
        /// </summary>
        private PuzzleGameObject _particleObject;

        /// <summary>
        /// Object's storage
        /// </summary>
        private readonly IObjectStorage<PuzzleGameObject> _objectsStorage;

        /// <summary>
        /// Points buffer
        /// </summary>
        private List<Point> _pointsBuffer;

        /// <summary>
        /// List of objects at appearing
        /// </summary>
        private readonly List<PuzzleGameObject> _listOfObjectsAtAppearing;

        /// <summary>
        /// Independent flash
        /// </summary>
        private PuzzleGameObject _independentEffect;

        /// <summary>
        /// Create new command for flash particle of matches
        /// </summary>
        /// <param name="particleContext">particle context</param>
        /// <param name="startPoint">start point</param>
        /// <param name="cellSuperVisor">cell supervisor</param>
        public CommandParticleDestroy(ParticleContext particleContext, Point startPoint, ICellSuperVisor cellSuperVisor) : base(cellSuperVisor, Shared.FlashMode.GamePlayAct)
        {
            _particleContext = particleContext;
            _objectsStorage = cellSuperVisor.ObjectsStorage;
            // The field is not readonly because CanExecute replaces it with a filtered copy.
            _pointsBuffer = new List<Point>();
            StartPoint = startPoint;
            _listOfObjectsAtAppearing = new List<PuzzleGameObject>();
        }

        public override bool CanExecute()
        {
            // Unlike CommandParticle, the grid bounds check always runs here.
            if (!Helper.CheckPointInsideGrid(StartPoint, _particleContext.Dimension.DimX,
                _particleContext.Dimension.DimY))
            {
                return false;
            }
            var flashDirectionType = Helper.GetFlashDirectionType(_particleContext.Direction);
            if (flashDirectionType == FlashDirectionEnum.Unknown)
            {
                return false;
            }
            if (!Helper.CheckIsValidRayParticlesByOutOfGrid(StartPoint, flashDirectionType, _particleContext.Dimension))
            {
                return false;
            }
            _pointsBuffer.Clear();
            // Points are collected with the context's Color and ValidationObjectFunction. Only the
            // object-validation constructor of ParticleContext sets that function.
            _Helper.AddOneDirectionRayPointsToBuffer(_pointsBuffer, _particleContext.Color, StartPoint,
                _particleContext.Direction.ToVector3(),
                _particleContext.ValidationObjectFunction, out _EndPoint);

            //  Runic doors and their keys are not added to the flash points array
            _pointsBuffer = _pointsBuffer.FindAll(o => _Helper.GetGameObjectByPoint(o).ObjectType != ObjectTypeEnum.RunicDoor
                                                    && _Helper.GetGameObjectByPoint(o).ObjectType != ObjectTypeEnum.RunicDoorKey);
            // An end point equal to the out-of-grid marker means the ray found no usable end.
            if (_EndPoint == Point.OutOfGrid(_particleContext.Dimension))
            {
                return false;
            }
            if (_pointsBuffer.Count == 0)
            {
                return false;
            }
            return true;
        }

        public override void Execute()
        {
            if (_pointsBuffer.Count == 0)
            {
                CanExecute();
            }

            List<Point> pointsWhereDestroy;
            var isSmartDigging = _particleContext.IsSmartDigging;
            // The digging count is reset on each Execute and becomes nonzero only in smart digging
            // mode.
            _DiggingsCount = 0;
            // For example, with 4 buffered points of which 1 holds an ObstacleDigging,
            // _DiggingsCount becomes 1. The points to wait on are those the helper's
            // ValidationForNonDigging accepts.
            if (isSmartDigging)
            {
                //  Take the objects from the points
                var diggingObjects = _Helper.GetGameObjectsByPoints(_pointsBuffer);

                //  From the set of objects we take the digging
                var finedDiggingObjects = diggingObjects.FindAll(o => o.ObjectType == ObjectTypeEnum.ObstacleDigging);

                //  The number of digging is the number of steps before the dig up
                _DiggingsCount = finedDiggingObjects.Count;

                //  Take the points, wich will be destroy
                pointsWhereDestroy = _Helper.GetPointsByPoints(_pointsBuffer, _Helper.ValidationForNonDigging);
            }
            else
            {
                // Without smart digging, every buffered point is expected to end up empty.
                pointsWhereDestroy = _pointsBuffer;
            }

            var particleMode = _particleContext.Mode;
            switch (particleMode)
            {
                // Both modes share one path, and here the context color is always applied,
                // whatever the direction type.
                case ParticleMode.MultipleMoving:
                case ParticleMode.Single:
                    _particleObject = GetParticle(StartPoint);
                    var flashDirectionType = Helper.GetFlashDirectionType(_particleContext.Direction);
                    _particleObject.Color = _particleContext.Color;
                    _particleObject.FlashDirection = flashDirectionType;
                    _particleObject.Play(StartPoint, _EndPoint);
                    // Removal uses the full buffer while the wait below watches only
                    // pointsWhereDestroy. Both coroutines run at the same time.
                    _CellSuperVisor.StartCoroutine(RemoveNewFormedObjects(_pointsBuffer, _WorkersManager, isSmartDigging));
                    // The stop callback waits until the watched points are empty and the particle
                    // has stopped moving.
                    _CellSuperVisor.StartCoroutine(WaitWhileDestroyAndMovement(OnStopParticleCommand, pointsWhereDestroy, _particleObject.Configuration.Movable));
                    break;

                case ParticleMode.TrackAppearing:
                    _listOfObjectsAtAppearing.Clear();
                    _CellSuperVisor.StartCoroutine(RemoveNewFormedObjectsWithAppearing(_pointsBuffer, _WorkersManager, isSmartDigging));
                    // GetDiggingsCount is passed as a delegate, so the helper sees the live count
                    // that RemoveNewFormedObjectsWithAppearing decrements.
                    _CellSuperVisor.StartCoroutine(_Helper.WaitWhileDestroyOrDiggingTexturesChanged(OnStopParticleCommandAppearing, pointsWhereDestroy, GetDiggingsCount));
                    break;

                // Independent mode accepts only a flash configuration that
                // Helper.IsElbeVexIndependentEffect approves; any other configuration throws.
                case ParticleMode.Independent:
                    var configurator = _objectsStorage.Configurator;
                    var flashConfiguration = configurator.GetFlashConfiguration(_CellSuperVisor.PlayActUnit);
                    var isElbeVexIndependentEffect = Helper.IsElbeVexIndependentEffect(flashConfiguration);
                    if (!isElbeVexIndependentEffect)
                    {
                        throw new UnityException(ErrorMessages.ErrorNoValidIndependentFlash);
                    }
                    // The standalone effect sits at StartPoint with FlashAreaEnum.None and is kept
                    // in _independentEffect, so it can be removed later.
                    _objectsStorage.AddGameObject(ObjectTypeEnum.IndependentParticle, StartPoint, out _independentEffect, FlashAreaEnum.None);
                    _CellSuperVisor.StartCoroutine(RemoveNewFormedObjects(_pointsBuffer, _WorkersManager, isSmartDigging));
                    _CellSuperVisor.StartCoroutine(_Helper.WaitWhileDestroyOrDiggingTexturesChanged(OnStopIndependentCommand, pointsWhereDestroy, GetDiggingsCount));
                    break;
            }
        }

        /// <summary>
        /// The end event fires at once, while the standalone effect is removed 0.5 s later by a
        /// separate coroutine.
        /// </summary>
        void OnStopIndependentCommand()
        {
            if (_independentEffect != null)
            {
                _CellSuperVisor.StartCoroutine(Helper.WaitTimeWithAction(RemoveIndependentEffect, 0.5f));
            }
            OnChanged("End Particle Command", _EndPoint);
        }

        /// <summary>
        /// Removal goes through the object storage rather than through DestroyPuzzleObject.
        /// </summary>
        void RemoveIndependentEffect()
        {
            _objectsStorage.RemoveGameObject(_independentEffect);
        }

        /// <summary>
        /// Func: return the count digging texture
        /// </summary>
        /// <returns>digging count</returns>
        int GetDiggingsCount()
        {
            // The count is read through this method, so waiters always see the current value
            // rather than a snapshot.
            return _DiggingsCount;
        }

        /// <summary>
        /// On stop Particle command in appearing mode
        /// </summary>
        void OnStopParticleCommandAppearing()
        {
            for (int i = 0; i < _listOfObjectsAtAppearing.Count; i++)
            {
                _listOfObjectsAtAppearing[i].DestroyPuzzleObject();
            }
            OnChanged("End Particle Command", _EndPoint);
        }

        /// <summary>
        /// Remove objects, which is formed after matches
        /// </summary>
        IEnumerator RemoveNewFormedObjectsWithAppearing(IEnumerable<Point> pointsBuffer, Game.GameplayWorkers.Managers.WorkersManager workersManager, bool isDiggingFilter = false)
        {
            // The flash configuration is looked up once, before the loop, and reused for every
            // point.
            var configurator = _objectsStorage.Configurator;
            var flashConfiguration = configurator.GetFlashConfiguration(_CellSuperVisor.PlayActUnit);
            foreach (var point in pointsBuffer)
            {
                var cell = _CellSuperVisor.Container[point.X, point.Y];

                // Without the filter, every cell gets a score and has its object removed. With it,
                // a digging obstacle only has its texture changed and the count lowered by one,
                // other objects are removed, and empty cells are skipped.
                if (!isDiggingFilter)
                {
                    workersManager.ShowScoreAndRemoveSingleObject(cell);
                }
                else
                {
                    var cellObject = cell.GamePlayObject;
                    if (cellObject != null)
                    {
                        var isDiggingInPoint = cellObject.ObjectType == ObjectTypeEnum.ObstacleDigging;
                        if (isDiggingInPoint)
                        {
                            _Helper.SetTexturesDigging(point);
                            _DiggingsCount--;
                        }
                        else
                        {
                            workersManager.ShowScoreAndRemoveSingleObject(cell);
                        }
                    }
                }
                // An effect is spawned at every point, including cells that were empty or held
                // digging.
                PuzzleGameObject effectObject;
                _objectsStorage.AddGameObject(flashConfiguration.ParticleBase, point, out effectObject, _particleContext.FlashArea);
                SetLoopModeForParticleSystem(effectObject);
                _listOfObjectsAtAppearing.Add(effectObject);
                // The 0.2 s pause staggers removal and effects. With 5 points, the last one is
                // handled about 0.8 s after the first.
                yield return new WaitForSeconds(0.2f);
            }
        }

        /// <summary>
        /// Set loop mode value for particle's systems 
        /// </summary>
        /// <param name="particlePuzzleObject">particle object</param>
        void SetLoopModeForParticleSystem(PuzzleGameObject particlePuzzleObject)
        {
            var systems = particlePuzzleObject.GetComponentsInChildren<ParticleSystem>();
            if (systems.Length <= 0)
                return;

            foreach (var system in systems)
            {
                system.loop = true;
            }
        }

        /// <summary>
        /// Coroutine: play the FX of particle and are waiting for destroy sequence of objects
        /// </summary>
        /// <param name="action">action</param>
        /// <param name="pointsWhereDestroy">list of points destroy</param>
        /// <param name="movable">Movable strategy</param>
        IEnumerator WaitWhileDestroyAndMovement(Action action, List<Point> pointsWhereDestroy, IMovable movable)
        {
            // flagIsWaiting starts true so the loop body runs at least once, even if the particle
            // has already stopped.
            var flagIsWaiting = true;
            var flagIsAtMoving = movable.IsAtMoving;

            // For example, while objects remain the loop yields frame after frame. On the first
            // frame the points are empty and the particle has stopped, the action runs once and
            // the loop ends.
            while (flagIsWaiting || flagIsAtMoving)
            {
                flagIsWaiting = _Helper.IsWaitingDestroyed(pointsWhereDestroy);
                flagIsAtMoving = movable.IsAtMoving;
                if (!flagIsWaiting
                    && !flagIsAtMoving)
                {
                    action();
                }
                yield return null;
            }
        }

        /// <summary>
        /// On stop Particle command event
        /// </summary>
        void OnStopParticleCommand()
        {
            // Logs the end point before listeners are told the command finished.
            Helper.DebugPrint(string.Concat("Stop Particle Command: ", _EndPoint.X, " ", _EndPoint.Y));
            OnChanged("End Particle Command", _EndPoint);
        }

        public override void Clear()
        {
            // Only the moving particle of Single and MultipleMoving is destroyed here. Effects
            // from the other modes are removed by their own stop callbacks.
            if (_particleObject != null)
            {
                _particleObject.DestroyPuzzleObject();
            }
        }

        public override BaseContext Context
        {
            get { return _particleContext; }
        }

        /// <summary>
        /// The selection matches CommandParticle.GetParticle, but Rich quality always uses the
        /// current PlayActUnit, since this command is built with the GamePlayAct flash mode.
        /// </summary>
        PuzzleGameObject GetParticle(Point startPoint)
        {
            var flashMode = _CellSuperVisor.FlashQualityMode;
            PuzzleGameObject particlePuzzleObject;
            switch (flashMode)
            {
                case FlashQualityMode.Rich:
                    _objectsStorage.AddGameObject(_CellSuperVisor.PlayActUnit,
                        ObjectTypeEnum.BaseParticleRich, startPoint, out particlePuzzleObject, _particleContext.FlashArea);
                    var movable = particlePuzzleObject.Configuration.Movable;
                    movable.MovementCharacter = Helper.ConvertMovementCharacter(_particleContext.Mode);
                    break;

                default:
                case FlashQualityMode.Poor:
                    var objectType = ObjectTypeEnum.BaseParticlePoor;
                    _objectsStorage.AddGameObject(objectType, startPoint, out particlePuzzleObject, _particleContext.FlashArea);
                    break;
            }
            return particlePuzzleObject;
        }
    }
}
