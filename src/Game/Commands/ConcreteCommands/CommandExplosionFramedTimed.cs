/*
 * Plays a sequence of explosion animations and then waits on a FramedTimer before ending.
 * CanExecute collects points through the ExplosionContext's CollectorFunction. Execute creates the
 * timer and starts ExplodeAndStartTimer. That coroutine first runs the explosion coroutine to
 * completion, placing objects 0.1 s apart, and only then starts the timer. When the timer stops,
 * the tracked explosion objects are destroyed and the end event is raised with StartPoint. Cell
 * contents are never removed here; only explosion objects are added.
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
    public class CommandExplosionFramedTimed : BaseFlashCommandTimed
    {
        #region Fields

        /// <summary>
        /// The pause after each point in the explosion coroutine.
        /// </summary>
        private const float _intervalBetweenExplosions = 0.1f;

        /// <summary>
        /// An integer value passed straight to FramedTimer as its duration; the shorter constructor
        /// uses 20.
        /// </summary>
        private readonly int _duration;
        private readonly ExplosionContext _explosionContext;
        private readonly int _neighboursAmount;
        private readonly IObjectStorage<PuzzleGameObject> _objectsStorage;
        /// <summary>
        /// Filled by CanExecute; Execute reuses it as is whenever it is non-empty.
        /// </summary>
        private List<Point> _pointsBuffer;
        private readonly List<PuzzleGameObject> _listOfExplosions;
        private ITimer _Timer;
        #endregion

        #region Constructors

        public CommandExplosionFramedTimed(int duration, ExplosionContext explosionContext, Point startPoint, int neighboursAmount, ICellSuperVisor cellSuperVisor, 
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

        public CommandExplosionFramedTimed(ExplosionContext explosionContext, Point startPoint,
            int neighboursAmount, ICellSuperVisor cellSuperVisor, FlashMode flashMode = FlashMode.GamePlayAct)
            : this (20, explosionContext, startPoint, neighboursAmount, cellSuperVisor, flashMode)
        {
        }
        #endregion

        #region Other Methods

        /// <summary>
        /// A new timer is built on each Execute, subscribed to OnStopTimer before it is started.
        /// </summary>
        private void InitCommandTimer(int commandDuration)
        {
            _Timer = new FramedTimer(_CellSuperVisor, commandDuration);
            _Timer.StopTimerEvent += OnStopTimer;
        }

        /// <summary>
        /// Explosion objects are destroyed here, not in NotifyEndcommand, so the empty-points path
        /// only raises the event.
        /// </summary>
        private void OnStopTimer(object sender, EventArgsSimple e)
        {
            foreach (var explosion in _listOfExplosions)
            {
                explosion.DestroyPuzzleObject();
            }
            _listOfExplosions.Clear();
            NotifyEndcommand();
        }

        public override bool CanExecute()
        {
            // Unlike a filtered collection, every collected point is kept; an empty result means
            // nothing can run.
            _pointsBuffer = _explosionContext.CollectorFunction(StartPoint, _neighboursAmount);

            if (_pointsBuffer.Count < 1)
            {
                return false;
            }

            // _EndPoint is the last collected point.
            _EndPoint = _pointsBuffer[_pointsBuffer.Count - 1];
            return true;
        }

        public override void Execute()
        {
            // Points are collected only when the buffer is empty, so an earlier CanExecute result
            // is reused.
            if (_pointsBuffer.Count == 0)
            {
                CanExecute();
            }
            if (_pointsBuffer.Count == 0)
            {
                NotifyEndcommand();
                return;
            }
            _listOfExplosions.Clear();
            InitCommandTimer(_duration);
            // The timer is not started here; ExplodeAndStartTimer starts it once all explosions
            // are placed.
            _CellSuperVisor.StartCoroutine(ExplodeAndStartTimer());
        }

        private IEnumerator ExplodeAndStartTimer()
        {
            // Yielding a nested coroutine waits for it to finish. With 4 points, the timer starts
            // about 0.4 s after Execute, so the total is 0.4 s plus the FramedTimer duration.
            yield return _CellSuperVisor.StartCoroutine(RemoveNewFormedObjects(_pointsBuffer, _WorkersManager, _explosionContext.IsSmartDigging));
            _Timer.Start();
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
        /// Only explosion objects are created; cells are left untouched. Inside mode places one
        /// explosion at StartPoint, Outside mode places one per point, and other modes place none
        /// but still pause per point.
        /// </summary>
        protected override IEnumerator RemoveNewFormedObjects(IEnumerable<Point> explosionPoints, Game.GameplayWorkers.Managers.WorkersManager workersManager, bool isDiggingFilter = false)
        {
            var mode = _explosionContext.Mode;
            if (mode == ExplosionMode.ExplosionInside)
            {
                AddExplosionAndExplode(StartPoint);
            }
            foreach (var point in explosionPoints)
            {
                if (mode == ExplosionMode.ExplosionOutside)
                {
                    AddExplosionAndExplode(point);
                }
                yield return new WaitForSeconds(_intervalBetweenExplosions);
            }
        }

        /// <summary>
        /// Raises the end event with StartPoint as its payload.
        /// </summary>
        private void NotifyEndcommand()
        {
            OnChanged("End Explosion Command", StartPoint);
        }

        private void AddExplosionAndExplode(Point point)
        {
            PuzzleGameObject explosionObject;

            var qualityMode = _CellSuperVisor.FlashQualityMode;

            // Rich quality uses the animated ExplosionAnimation; any other quality mode uses a
            // plain Explosion object.
            if (qualityMode == FlashQualityMode.Rich)
            {
                explosionObject = GetExplosionObject(point);
            }
            else
            {
                _objectsStorage.AddGameObject(ObjectTypeEnum.Explosion, point, out explosionObject, _explosionContext.FlashArea);
            }


            // Tracked so OnStopTimer can destroy it when the timer ends.
            _listOfExplosions.Add(explosionObject);
            explosionObject.Play();
        }

        private PuzzleGameObject GetExplosionObject(Point point)
        {
            PuzzleGameObject explosionObject = null;

            // GamePlayAct places the animation on the supervisor's PlayActUnit, Custom uses
            // FlashType, and any other mode throws.
            switch (_FlashMode)
            {
                case FlashMode.GamePlayAct:
                    _objectsStorage.AddGameObject(_CellSuperVisor.PlayActUnit,
                        ObjectTypeEnum.ExplosionAnimation, point, out explosionObject, _explosionContext.FlashArea);

                    return explosionObject;

                case FlashMode.Custom:
                    _objectsStorage.AddGameObject(ObjectTypeEnum.ExplosionAnimation, point, out explosionObject, FlashType,
                        _explosionContext.FlashArea);

                    return explosionObject;

                default:
                    throw new UnityException(ErrorMessages.ErrorFlashModeIsWrong);
            }
        }

        #endregion
    }
}
