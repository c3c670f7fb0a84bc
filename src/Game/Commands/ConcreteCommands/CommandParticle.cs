/*
 * Plays a particle flash along a straight ray, starting at a point on the grid or inside a work
 * area. CanExecute checks the start point and direction, then fills _pointsBuffer with the ray's
 * points through the play helper and sets _EndPoint. Execute relies on that buffer and re-runs
 * CanExecute when it is empty. In every mode except TrackAppearing, one particle object moves from
 * start to end, and a coroutine polls its movable until movement ends, then destroys it and raises
 * the end event. In TrackAppearing mode, a looping effect is spawned at each buffered point 0.2 s
 * apart, and all of them are destroyed once the helper's destroy-wait completes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Game.Commands.Contexts;
using Assets.Scripts.Game.Commands.Infrastructure;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.GamePlay.Helpers;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Game.Commands.ConcreteCommands
{
    /// <summary>
    /// Play particle effect.
    /// </summary>
    public class CommandParticle : BaseFlashCommand
    {
        /// <summary>
        /// Context information for particle effect
        /// </summary>
        private readonly ParticleContext _particleContext;

        /// <summary>
        /// Mode used to collect the particle points
        /// </summary>
        private readonly ParticleCollectorMode _particleCollectorMode;

        /// <summary>
        /// Particle object
        /// </summary>
        private PuzzleGameObject _particleObject;

        /// <summary>
        /// Game helper
        /// </summary>
        private readonly IGamePlayHelper<PuzzleGameObject> _helper;

        /// <summary>
        /// Object's storage
        /// </summary>
        private readonly IObjectStorage<PuzzleGameObject> _objectsStorage;

        /// <summary>
        /// Points buffer
        /// </summary>
        private readonly List<Point> _pointsBuffer;

        /// <summary>
        /// List of objects at appearing
        /// </summary>
        private readonly List<PuzzleGameObject> _listOfObjectsAtAppearing;

        /// <summary>
        /// Create new command for flash particle of matches
        /// </summary>
        /// <param name="particleContext">particle context</param>
        /// <param name="startPoint">start point</param>
        /// <param name="cellSuperVisor">cell supervisor</param>
        /// <param name="flashMode">flash mode</param>
        /// <param name="particleCollectorMode">particle collection mode</param>
        public CommandParticle(ParticleContext particleContext, Point startPoint, ICellSuperVisor cellSuperVisor,
            Shared.FlashMode flashMode = default(Shared.FlashMode), ParticleCollectorMode particleCollectorMode = ParticleCollectorMode.Grid)
            : base(cellSuperVisor, flashMode)
        {
            _particleContext = particleContext;
            _particleCollectorMode = particleCollectorMode;
            _helper = cellSuperVisor.PlayHelper;
            _objectsStorage = cellSuperVisor.ObjectsStorage;
            _pointsBuffer = new List<Point>();
            // StartPoint is a base-class member; CanExecute, Execute and GetParticle all read it
            // from here.
            StartPoint = startPoint;
            _listOfObjectsAtAppearing = new List<PuzzleGameObject>();
        }

        public override bool CanExecute()
        {
            // The grid bounds checks read Dimension, which BaseContext sets only in its grid
            // constructor. That is why they run only in Grid mode.
            if (_particleCollectorMode == ParticleCollectorMode.Grid)
            {
                if (!Helper.CheckPointInsideGrid(StartPoint, _particleContext.Dimension.DimX,
                    _particleContext.Dimension.DimY))
                {
                    return false;
                }
            }
                
            // The direction vector is mapped to a flash direction type. Unknown means no particle
            // can travel that way, so the command refuses.
            var flashDirectionType = Helper.GetFlashDirectionType(_particleContext.Direction);
            if (flashDirectionType == FlashDirectionEnum.Unknown)
            {
                return false;
            }
            if ((_particleCollectorMode == ParticleCollectorMode.Grid) &&
                (!Helper.CheckIsValidRayParticlesByOutOfGrid(StartPoint, flashDirectionType, _particleContext.Dimension)))
            {
                return false;
            }
            // The buffer is cleared first, so repeated CanExecute calls (including the one Execute
            // may make) do not pile up points from earlier runs.
            _pointsBuffer.Clear();
            switch (_particleCollectorMode)
            {
                case ParticleCollectorMode.Grid:
                    // The helper walks from StartPoint along the direction within Dimension. It
                    // adds the points that ValidationPointFunction accepts and writes the final
                    // point into the base field _EndPoint.
                    _helper.AddOneDirectionRayPointsToBuffer(_pointsBuffer, _particleContext.Dimension, StartPoint,
                        _particleContext.Direction.ToVector3(),
                        _particleContext.ValidationPointFunction, out _EndPoint);
                    break;
                    
                // In Area mode the same walk is bounded by the context's WorkArea instead of the
                // grid dimension.
                case ParticleCollectorMode.Area:
                    var area = _particleContext.WorkArea;
                    _helper.AddOneDirectionRayPointsToBuffer(_pointsBuffer, area, StartPoint,
                        _particleContext.Direction.ToVector3(), _particleContext.ValidationPointFunction, out _EndPoint);
                    break;
            }
                
            // An end point equal to the out-of-grid marker for Dimension means the walk produced
            // no usable end, so the command refuses.
            if (_EndPoint == Point.OutOfGrid(_particleContext.Dimension))
            {
                return false;
            }
            if (_pointsBuffer.Count == 0)
            {
                return false;
            }

            // For a moving particle, an end that equals its start is raised as an exception rather
            // than returned as false. Callers of CanExecute must be ready for both outcomes.
            if ((_particleContext.Mode == ParticleMode.MultipleMoving) &&
                (StartPoint == _EndPoint))
            {
                throw new UnityException(ErrorMessages.ErrorNoValidPointsForParticleCommand);
            }

            return true;
        }

        public override void Execute()
        {
            // Execute can be called without a prior CanExecute. The result of that call is
            // ignored, and the second emptiness check below throws if it still found no points.
            if (_pointsBuffer.Count == 0)
            {
                CanExecute();
            }
            if (_pointsBuffer.Count == 0)
            {
                throw new UnityException(ErrorMessages.ErrorPointsBufferForParticleIsEmpty);
            }

            var particleMode = _particleContext.Mode;
            switch (particleMode)
            {
                // This default branch serves every mode except TrackAppearing, so Single and
                // MultipleMoving both take it.
                default:
                    _particleObject = GetParticle(StartPoint);
                    var flashDirectionType = Helper.GetFlashDirectionType(_particleContext.Direction);
                    // The context color is applied to every direction type except
                    // ParticleQuadrantFirst, which keeps the color its object already has.
                    if (flashDirectionType != FlashDirectionEnum.ParticleQuadrantFirst)
                    {
                        //  Make patch for non standart particle
                        _particleObject.Color = _particleContext.Color;
                    }
                    _particleObject.FlashDirection = flashDirectionType;
                    _particleObject.Play(StartPoint, _EndPoint);
                    // The particle's own Movable from its configuration is polled.
                    // OnStopParticleCommand runs once that movable reports it is no longer moving.
                    _CellSuperVisor.StartCoroutine(WaitWhileMovement(OnStopParticleCommand, _particleObject.Configuration.Movable));
                    break;

                case ParticleMode.TrackAppearing:
                    // The list is cleared so that OnStopParticleCommandAppearing destroys only the
                    // effects spawned by this run.
                    _listOfObjectsAtAppearing.Clear();
                    _CellSuperVisor.StartCoroutine(AddParticlesAsAppearing(_pointsBuffer));
                    // The two coroutines run side by side. When the helper's wait fires, only the
                    // effects already added to the list are destroyed.
                    _CellSuperVisor.StartCoroutine(_helper.WaitWhileDestroy(OnStopParticleCommandAppearing, _pointsBuffer));
                    break;
            }
        }

        /// <summary>
        /// Destroys every effect spawned in appearing mode, then reports the end of the command
        /// with _EndPoint.
        /// </summary>
        void OnStopParticleCommandAppearing()
        {
            for (var i = 0; i < _listOfObjectsAtAppearing.Count; i++)
            {
                _listOfObjectsAtAppearing[i].DestroyPuzzleObject();
            }
            OnChanged("End Particle Command", _EndPoint);
        }

        /// <summary>
        /// Spawns one effect per point, in buffer order, looking up the flash configuration of the
        /// current PlayActUnit at each point. With 5 points, the last effect appears about 0.8 s
        /// after the first.
        /// </summary>
        IEnumerator AddParticlesAsAppearing(IEnumerable<Point> pointsBuffer)
        {
            foreach (var point in pointsBuffer)
            {
                var configurator = _objectsStorage.Configurator;
                var flashConfiguration = configurator.GetFlashConfiguration(_CellSuperVisor.PlayActUnit);
                PuzzleGameObject puzzleObject;
                _objectsStorage.AddGameObject(flashConfiguration.ParticleBase, point, out puzzleObject, _particleContext.FlashArea);
                SetLoopModeForParticleSystem(puzzleObject);
                
                
                _listOfObjectsAtAppearing.Add(puzzleObject);
                yield return new WaitForSeconds(0.2f);
            }
        }

        /// <summary>
        /// Set loop mode value for particle's systems 
        /// </summary>
        void SetLoopModeForParticleSystem(PuzzleGameObject particlePuzzleObject)
        {
            // Looping is forced on every child particle system, so the effects keep playing until
            // OnStopParticleCommandAppearing destroys them.
            var systems = particlePuzzleObject.GetComponentsInChildren<ParticleSystem>();
            if(systems.Length <= 0)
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
        /// <param name="movable">Movable strategy</param>
        IEnumerator WaitWhileMovement(Action action, IMovable movable)
        {
            var flagIsAtMoving = true; // look at least once: the movement may have ended already

            // The action runs exactly once: on the first frame IsAtMoving reads false, and the
            // loop ends right after that frame's yield.
            while (flagIsAtMoving)
            {
                flagIsAtMoving = movable.IsAtMoving;
                if (!flagIsAtMoving)
                {
                    action();
                }
                yield return null;
            }
        }

        /// <summary>
        /// Check for waiting destroying
        /// </summary>
        bool IsWaitingDestroyed(IEnumerable<Point> pointsWhereDestroy)
        {
            // Returns true as soon as any point still holds a game object. It returns false only
            // when all points are empty or there are none.
            foreach (var point in pointsWhereDestroy)
            {
                var puzzleObject = _helper.GetGameObjectByPoint(point);
                if (puzzleObject != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// On stop Particle command event
        /// </summary>
        void OnStopParticleCommand()
        {
            // The moving particle is destroyed before listeners hear that the command ended.
            _particleObject.DestroyPuzzleObject();
            OnChanged("End Particle Command", _EndPoint);
        }

        /// <summary>
        /// The particle object is not touched here; the stop callbacks destroy what Execute
        /// created.
        /// </summary>
        public override void Clear()
        {
            //  no logic
        }

        public override BaseContext Context
        {
            get { return _particleContext; }
        }

        /// <summary>
        /// Rich quality builds the object through GetParticleObject and sets its movement character
        /// from the particle mode. Poor and any other quality place the poor base particle directly
        /// and leave the movement character unchanged.
        /// </summary>
        PuzzleGameObject GetParticle(Point startPoint)
        {
            var flashMode = _CellSuperVisor.FlashQualityMode;
            PuzzleGameObject particlePuzzleObject;
            switch (flashMode)
            {
                case FlashQualityMode.Rich:
                    particlePuzzleObject = GetParticleObject(startPoint);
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

        PuzzleGameObject GetParticleObject(Point point)
        {
            PuzzleGameObject particlePuzzleObject;
            // GamePlayAct takes the rich particle from the current PlayActUnit and Custom takes it
            // from FlashType. Any other flash mode throws, so a Rich-quality particle requires one
            // of these two.
            switch (_FlashMode)
            {
                case Shared.FlashMode.GamePlayAct:
                    _objectsStorage.AddGameObject(_CellSuperVisor.PlayActUnit,
                        ObjectTypeEnum.BaseParticleRich, point, out particlePuzzleObject, _particleContext.FlashArea);
                    break;

                case Shared.FlashMode.Custom:
                    _objectsStorage.AddGameObject(ObjectTypeEnum.BaseParticleRich, point, out particlePuzzleObject, FlashType, _particleContext.FlashArea);
                    break;

                default:
                    throw new UnityException(ErrorMessages.ErrorFlashModeIsWrong);
            }
            return particlePuzzleObject;
        }
    }
}
