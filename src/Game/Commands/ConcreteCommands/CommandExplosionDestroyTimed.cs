/*
 * Runs a timed explosion that clears cells. CanExecute asks the ExplosionContext's
 * CollectorFunction for points and drops empty cells and runic door or key cells. Execute starts a
 * DecimalSecondsTimer and a coroutine. The coroutine removes or digs each point's object and
 * spawns explosion objects, pausing 0.1 s per point. When the timer stops, NotifyEndcommand
 * destroys the tracked explosion objects and raises the end event with StartPoint. _pointsBuffer
 * carries the points from CanExecute into Execute, and _listOfExplosions holds the explosions
 * until the end.
 */
using Assets.Scripts.Animation.Timer;
using Assets.Scripts.Game.Commands.Contexts;
using Assets.Scripts.Game.Commands.Infrastructure;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;

using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace Assets.Scripts.Game.Commands.ConcreteCommands
{
    public class CommandExplosionDestroyTimed : BaseFlashCommand
    {
        #region Fields

        /// <summary>
        /// The pause after each point; it is also the timer's step and the per-point term in the
        /// total duration.
        /// </summary>
        private const float _intervalBetweenExplosions = 0.1f;

        private readonly ExplosionContext _explosionContext;
        private readonly int _neighboursAmount;
        private readonly IObjectStorage<PuzzleGameObject> _objectsStorage;
        /// <summary>
        /// Filled by CanExecute; Execute reuses it as is whenever it is non-empty.
        /// </summary>
        private List<Point> _pointsBuffer;
        private readonly List<PuzzleGameObject> _listOfExplosions;
        private DecimalSecondsTimer _Timer;

        private readonly float _duration;

        #endregion

        #region Constructors

        /// <summary>
        /// The only public constructor calls this one with a fixed duration of 0.3 s.
        /// </summary>
        private CommandExplosionDestroyTimed(float duration, ExplosionContext explosionContext, Point startPoint, int neighboursAmount, ICellSuperVisor cellSuperVisor,
            FlashMode flashMode = FlashMode.GamePlayAct)
            : base(cellSuperVisor, flashMode)
        {
            _duration = duration;
            _explosionContext = explosionContext;
            _neighboursAmount = neighboursAmount;
            _objectsStorage = cellSuperVisor.ObjectsStorage;
            _pointsBuffer = new List<Point>();
            StartPoint = startPoint;
            _listOfExplosions = new List<PuzzleGameObject>();
        }

        public CommandExplosionDestroyTimed(ExplosionContext explosionContext, Point startPoint,
            int neighboursAmount, ICellSuperVisor cellSuperVisor, FlashMode flashMode = FlashMode.GamePlayAct)
            : this (0.3f, explosionContext, startPoint, neighboursAmount, cellSuperVisor, flashMode)
        {
        }
        #endregion

        #region Other Methods

        public override bool CanExecute()
        {
            // An empty collection means nothing to explode, so the method stops before filtering.
            _pointsBuffer = _explosionContext.CollectorFunction(StartPoint, _neighboursAmount);

            if (_pointsBuffer.Count < 1)
            {
                return false;
            }

            // Filtering can empty the list, e.g. when every collected point holds a runic door, so
            // the count is checked again.
            _pointsBuffer = GetFilteredPointsConcerningRunicDoor(_pointsBuffer);

            if (_pointsBuffer.Count < 1)
            {
                return false;
            }

            // _EndPoint becomes the last point that survived filtering.
            _EndPoint = _pointsBuffer[_pointsBuffer.Count - 1];
            return true;
        }

        /// <summary>
        /// Keeps, in their original order, only points whose cell has a game object that is neither
        /// RunicDoor nor RunicDoorKey.
        /// </summary>
        private List<Point> GetFilteredPointsConcerningRunicDoor(List<Point> pointsBuffer)
        {
            var result = new List<Point>();
            foreach (var point in pointsBuffer)
            {
                var gameObject = _Helper.GetGameObjectByPoint(point);

                if (gameObject == null || gameObject.ObjectType == ObjectTypeEnum.RunicDoor ||
                    gameObject.ObjectType == ObjectTypeEnum.RunicDoorKey)
                {
                    continue;
                }
                result.Add(point);
            }
            return result;
        }

        public override void Execute()
        {
            // Points are collected only when the buffer is empty, so a result from an earlier
            // CanExecute call is used without recollecting.
            if (_pointsBuffer.Count == 0)
            {
                CanExecute();
            }

            if (_pointsBuffer.Count == 0)
            {
                // With no points, the end event is raised at once and no timer or coroutine is
                // started.
                NotifyEndcommand();
                return;
            }
            _listOfExplosions.Clear();
            // For 5 points this gives 0.3 + 0.1 × 5 = 0.8 s. The coroutine spends 0.5 s on points,
            // so the timer ends 0.3 s after the last pause.
            InitCommandTimer(_duration + _intervalBetweenExplosions*(_pointsBuffer.Count));
            _Timer.Start();
            // The timer and the coroutine run at the same time, and the timer alone decides when
            // the command ends.
            _CellSuperVisor.StartCoroutine(RemoveNewFormedObjects(_pointsBuffer, _WorkersManager, _explosionContext.IsSmartDigging));
        }

        private void InitCommandTimer(float commandDuration)
        {
            _Timer = new DecimalSecondsTimer(_CellSuperVisor, commandDuration, _intervalBetweenExplosions);
            _Timer.StopTimerEvent += OnStopTimer;
        }

        private void OnStopTimer(object sender, EventArgsSimple e)
        {
            NotifyEndcommand();
        }

        public override void Clear()
        {
        }

        public override BaseContext Context
        {
            get
            {
                return _explosionContext;
            }
        }

        /// <summary>
        /// In Inside mode, one explosion is placed at StartPoint before the loop. In Outside mode,
        /// one is placed at each point after its cell is handled. In any other mode, no explosions
        /// are added.
        /// </summary>
        protected override IEnumerator RemoveNewFormedObjects(List<Point> candidatesToRemove, Game.GameplayWorkers.Managers.WorkersManager workersManager, bool isDiggingFilter = false)
        {
            var mode = _explosionContext.Mode;
            if (mode == ExplosionMode.ExplosionInside)
            {
                AddExplosionAndExplode(StartPoint);
            }
            foreach (var point in candidatesToRemove)
            {
                var cell = _CellSuperVisor.Container[point.X, point.Y];


                // Without the digging filter, every cell's object is removed with score. With it,
                // empty cells are skipped, and a digging obstacle gets its texture updated and
                // _DiggingsCount lowered instead of being removed.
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
                if (mode == ExplosionMode.ExplosionOutside)
                {
                    AddExplosionAndExplode(point);
                }
                // The wait follows every point, the last one included.
                yield return new WaitForSeconds(_intervalBetweenExplosions);
            }
        }

        /// <summary>
        /// Reached from the timer's stop or from the empty-points path in Execute; it destroys all
        /// explosion objects created so far before announcing the end.
        /// </summary>
        private void NotifyEndcommand()
        {
            foreach (var explosion in _listOfExplosions)
            {
                explosion.DestroyPuzzleObject();
            }
            _listOfExplosions.Clear();
            OnChanged("End Explosion Command", StartPoint);
        }

        private void AddExplosionAndExplode(Point point)
        {
            PuzzleGameObject explosionObject;

            // Rich quality uses the animated ExplosionAnimation via GetExplosionObject; any other
            // quality mode uses a plain Explosion object.
            var qualityMode = _CellSuperVisor.FlashQualityMode;

            if (qualityMode == FlashQualityMode.Rich)
            {
                explosionObject = GetExplosionObject(point);
            }
            else
            {
                _objectsStorage.AddGameObject(ObjectTypeEnum.Explosion, point, out explosionObject, _explosionContext.FlashArea);
            }

             
            // Tracked so NotifyEndcommand can destroy it when the command ends.
            _listOfExplosions.Add(explosionObject);
            explosionObject.Play();
        }

        private PuzzleGameObject GetExplosionObject(Point point)
        {
            PuzzleGameObject explosionObject;

            // GamePlayAct places the animation on the supervisor's PlayActUnit, Custom uses
            // FlashType, and any other mode throws.
            switch (_FlashMode)
            {
                case FlashMode.GamePlayAct:
                    _objectsStorage.AddGameObject(_CellSuperVisor.PlayActUnit,
                        ObjectTypeEnum.ExplosionAnimation, point, out explosionObject, _explosionContext.FlashArea);
                    break;

                case FlashMode.Custom:
                    _objectsStorage.AddGameObject(ObjectTypeEnum.ExplosionAnimation, point, out explosionObject, FlashType,
                        _explosionContext.FlashArea);
                    break;

                default:
                    throw new UnityException(ErrorMessages.ErrorFlashModeIsWrong);
            }

            return explosionObject;
        }

        #endregion
    }
}
