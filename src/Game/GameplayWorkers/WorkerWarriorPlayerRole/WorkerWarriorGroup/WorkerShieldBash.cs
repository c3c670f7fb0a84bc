/*
 * Runs the warrior's shield-bash power-up. When the tracked chain reaches its last point, the
 * marked PowerUpWarriorMatch7 object is exploded. Once falling objects report they have stopped,
 * every reshuffle-eligible object on the grid is shrunk diagonal by diagonal, shuffled and grown
 * back into the cells it left, in the new order. When the previous and current modes are both
 * Short, the explosion is skipped and the bash starts at once; IndependentStart also skips it.
 * ScaleDown fills _listStorageReshuffleScale and _listOfEmptyPoints, which ScaleGrow then
 * consumes, and each step hands on to the next through callbacks and coroutines run on the cell
 * supervisor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Data;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.Levels;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Game.GameplayWorkers.WorkerWarriorPlayerRole.WorkerWarriorGroup
{
    public class WorkerShieldBash : BaseWorker
    {
        #region Constructors

        /// <summary>
        /// Sets the event messages this worker answers to and reports with; the lists made here are
        /// reused across runs and cleared rather than reallocated.
        /// </summary>
        public WorkerShieldBash(ICellSuperVisor cellSuperVisor)
            : base(cellSuperVisor)
        {
            _listOfEmptyPoints = new List<Point>();
            _dictionaryReshuffle = new Dictionary<Point, Point>();
            _listStorageReshuffleScale = new List<PuzzleGameObject>();
            _MessageMeetSpecificPoint = EventMessages.EventMeetLastTrackedPointAtShieldBash;
            _RequireOpeningUpdateMessage = EventMessages.EventRequireOpenUpdateAtShieldBash;
            PlayUnit = GamePlayActUnit.WarriorShieldBash;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Accepts the worker only in the warrior role and only when the power-up check on the
        /// tracked objects succeeds and names WarriorShieldBash as the master act unit; a valid
        /// check naming another unit, such as WarriorSwipe, returns false.
        /// </summary>
        protected override bool CheckWorkerValidation()
        {
            if (_CellSuperVisor.PlayerRole != PlayerRoleEnum.MainRoleWarrior)
            {
                return false;
            }
            var trackedPuzzleObjects = this.GetGameObjectsByPoints(_CellSuperVisor.TrackedPoints);

            GamePlayActUnit masterActUnit;
            var successWorkerCheck = this.IsValidWarriorPowerUpWorker(trackedPuzzleObjects, out masterActUnit);
            if (successWorkerCheck && masterActUnit == GamePlayActUnit.WarriorShieldBash)
            {
                return true;
            }
            return false;
        }

        private readonly Dictionary<Point, Point> _dictionaryReshuffle;
        private List<PuzzleGameObject> _listStorageReshuffleScale;

        private WorkerModeEnum _modeWorker = WorkerModeEnum.Long;

        public override WorkerModeEnum ModeWorker
        {
            get { return _modeWorker; }
            set
            {
                // Switching to Short is refused with an exception while _IsActual is set, so a
                // bash already under way cannot change mode; every other assignment is stored.
                if (value == WorkerModeEnum.Short && _IsActual) throw new UnityException(ErrorMessages.ErrorNoValidWorkerMode);
                _modeWorker = value;
            }
        }
        public override void MeetSpecificPoint(string message, Point point)
        {
            // When not engaged in the current move the base class handles the point; otherwise
            // only this worker's own last-point message starts the bash, and other messages are
            // ignored.
            if (!_IsActual)
            {
                base.MeetSpecificPoint(message, point);
                return;
            }

            if (message == _MessageMeetSpecificPoint)
            {
                SetWorkerStatus();
                Manage();
            }
        }

        protected override void Manage()
        {
            OpenEngine();
        }

        private void RemovePowerUp(out Point powerUpPoint)
        {
            var powerUpPointList = GetMarkedObjects(o => o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch7);

            powerUpPoint = powerUpPointList[0].Coordinates;
            var powerUpCell = _CellSuperVisor.Container[powerUpPoint.X, powerUpPoint.Y];
            _CellSuperVisor.WorkersManager.ShowScoreAndRemoveSingleObject(powerUpCell);
        }

        private void OpenEngine()
        {
            // Previous Long always explodes the power-up first; previous Short with current Short
            // goes straight to the bash with no explosion; previous Short with current Long
            // explodes first. Any other previous mode starts nothing.
            if (ModeWorkerPrevious == WorkerModeEnum.Long)
            {
                ExplodePowerUpPoint();
            }
            if (ModeWorkerPrevious == WorkerModeEnum.Short)
            {
                if (ModeWorker == WorkerModeEnum.Short)
                {
                    DoShieldBash();
                }
                else
                {
                    ExplodePowerUpPoint();
                }
            }
        }
        private void ExplodePowerUpPoint()
        {
            // Takes the first object marked by PreUpdateManageWorker, so at least one
            // PowerUpWarriorMatch7 must have been marked; index 0 of an empty list throws.
            var powerUpPointList = GetMarkedObjects(o => o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch7);
            var powerUpPoint = powerUpPointList[0].Coordinates;

            var effectsProvider = _CellSuperVisor.WorkersManager.EffectsProvider;
            var localCommand = effectsProvider.GetSingleExplosionEffect(new Point[] { powerUpPoint }, FlashAreaEnum.Grid);
            // The end callback is hooked before Execute so it is in place before the command can
            // finish.
            localCommand.EndCommandEvent += CallBackEndExplosion;
            localCommand.Execute();
        }
        private void CallBackEndExplosion(object sender, EventArgsGeneric<object> e)
        {
            // Hooks the supervisor's change events first, so the bash can start once falling
            // objects report they have stopped; 0.08 seconds is passed to WaitAndOpenEngine.
            _CellSuperVisor.Changed += CallBackStopMovements;
            _CellSuperVisor.StartCoroutine(WaitAndOpenEngine(0.08f));
        }

        private void ReplaceEmptyPowerUpPointByRune(Point powerUpPoint)
        {
            IDataProvider data = _CellSuperVisor.DataProvider;
            ObjectTypeIdentifier newObjectIdentifier = data.GetRandomConcreteRuneTypeAddNewObject();
            var storage = _CellSuperVisor.ObjectsStorage;
            PuzzleGameObject newObject;
            storage.AddGameObject(newObjectIdentifier.ObjectType, powerUpPoint, out newObject, FlashAreaEnum.NoArea, true);
        }


        private void CallBackStopMovements(object sender, EventArgsGeneric<object> e)
        {
            // Every other change message is ignored; unhooking on the first stop message keeps
            // later fall-downs from starting the bash again.
            if (e.Info == EventMessages.EventFallDownEffectsStopInternalUsing)
            {
                _CellSuperVisor.Changed -= CallBackStopMovements; // unhook event
                DoShieldBash();
            }
        }

        private void DoShieldBash()
        {
            // Marks the worker active and sets IsClosedUpdate to false before the scaling sequence
            // begins.
            IsActive = true;
            _CellSuperVisor.IsClosedUpdate = false;
            ManagePrismsScaling();
        }

        private void ManagePrismsScaling()
        {
            _CellSuperVisor.StartCoroutine(ManagePrismsScalingEnumerator());
        }

        private IEnumerator ManagePrismsScalingEnumerator()
        {
            // ReverseFromScaleDown is handed to WaitWhileScalingDown only after ScaleDown has
            // finished collecting objects, because the reshuffle needs the complete list.
            yield return _CellSuperVisor.StartCoroutine(ScaleDown());
            yield return _CellSuperVisor.StartCoroutine(this.WaitWhileScalingDown(ReverseFromScaleDown));
        }

        protected override void PreUpdateManageWorker(List<Point> trackedPoints)
        {
            base.PreUpdateManageWorker(trackedPoints);
            // Only an engaged worker records the last tracked point and marks the power-up objects
            // that ExplodePowerUpPoint reads later; trackedPoints must be non-empty here.
            if (!_IsActual) return;
            LastTrackedPoint = trackedPoints[trackedPoints.Count - 1];
            _dictionaryReshuffle.Clear();
            SetMarkedObjects(o => o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch7);
        }

        private IEnumerator Reshuffle()
        {
            // Throws when ScaleDown collected nothing, so a grid with no eligible objects ends the
            // bash with an exception.
            if (_listStorageReshuffleScale.Count == 0) throw new UnityException(ErrorMessages.ErrorNoObjectsToReshuffle);

            // Replaces the list with the sequence RandomProvider returns; ScaleGrow places objects
            // in exactly this order.
            _listStorageReshuffleScale = RandomProvider.GetRandomExclusiveSequenceByArray(_listStorageReshuffleScale);
            yield return new WaitForEndOfFrame();
        }

        private void ReverseFromScaleDown()
        {
            _CellSuperVisor.StartCoroutine(ReverseFromScaleDownEnumerator());
        }

        private IEnumerator ReverseFromScaleDownEnumerator()
        {
            // Shuffle, regrow, then wait for the grow animations before reporting the finish; the
            // waits inside each step keep them from overlapping.
            yield return _CellSuperVisor.StartCoroutine(Reshuffle());
            yield return _CellSuperVisor.StartCoroutine(ScaleGrow());
            yield return _CellSuperVisor.StartCoroutine(this.WaitWhileScalingGrow(NotifyWorkerScoreFinal));
        }

        private IEnumerator ScaleGrow()
        {
            // First takes every reshuffle-eligible object off the grid, so the cells ScaleDown
            // collected from become empty again, provided the grid has not changed in between.
            for (var i = 0; i < _GridDimension.DimX; ++i)
            {
                for (var j = 0; j < _GridDimension.DimY; ++j)
                {
                    var cell = _CellSuperVisor.Container[i, j];
                    var puzzleObject = cell.GamePlayObject;
                    if (puzzleObject != null && IsValidForRemoveFromReshuffling(puzzleObject))
                    {
                        cell.RemoveGamePlayObject();
                    }
                }
            }

            var localCounter = 0;

            // Refills X diagonals from DimX-1 down to 0, then Y diagonals from 1 upward, using the
            // same Helper diagonal lists as ScaleDown.
            for (var i = _GridDimension.DimX - 1; i > -1; --i)
            {
                var secondPartList = Helper.GetDiagonalPointsX(i, _GridDimension.DimX, _GridDimension.DimY);
                foreach (var point in secondPartList)
                {
                    var cell = _CellSuperVisor.Container[point.X, point.Y];
                    if (cell.GamePlayObject == null)
                    {
                        // Points ScaleDown skipped stay as they are even when empty, so only cells
                        // freed by the removal pass receive objects.
                        if (_listOfEmptyPoints.Contains(point))
                        {
                            continue;
                        }

                        // localCounter advances once per placed object; with three collected
                        // objects shuffled to [C, A, B], the first freed cell met gets C, the
                        // second A, the third B, and the counter ends at 3.
                        var puzzleObject = _listStorageReshuffleScale[localCounter];
                        if (puzzleObject != null)
                        {
                            puzzleObject.Coordinates = new Point(point.X, point.Y);
                            cell.SetGamePlayObject(puzzleObject);
                            cell.ScaleGrow();
                            localCounter++;
                            // Yields after each placement so the objects grow one after another
                            // instead of all in one frame.
                            yield return new WaitForSeconds(0.00001f);
                        }
                    }
                }
            }

            for (var j = 1; j < _GridDimension.DimY; ++j)
            {
                var firstPartList = Helper.GetDiagonalPointsY(j, _GridDimension.DimX, _GridDimension.DimY);
                foreach (var point in firstPartList)
                {
                    var cell = _CellSuperVisor.Container[point.X, point.Y];
                    if (cell.GamePlayObject == null)
                    {
                        if (_listOfEmptyPoints.Contains(point))
                        {
                            continue;
                        }

                        var puzzleObject = _listStorageReshuffleScale[localCounter];
                        if (puzzleObject != null)
                        {
                            puzzleObject.Coordinates = new Point(point.X, point.Y);
                            cell.SetGamePlayObject(puzzleObject);
                            cell.ScaleGrow();
                            localCounter++;
                            yield return new WaitForSeconds(0.00001f);
                        }
                    }
                }
            }
        }

        public override void IndependentStart()
        {
            // Starts the scaling sequence directly, with no power-up explosion and without
            // changing IsClosedUpdate.
            IsActive = true;
            ManagePrismsScaling();
        }

        private bool IsValidForRemoveFromReshuffling(PuzzleGameObject puzzleObject)
        {
            return Helper.IsValidToRemoveByReshuffling(puzzleObject.ObjectGroup);
        }

        private void NotifyWorkerScoreFinal()
        {
            // Empties the collected objects before reporting the finish, so a later run starts
            // from an empty list.
            _listStorageReshuffleScale.Clear();
            NotifyWorkerFinish(_RequireOpeningUpdateMessage, this);
        }

        /// <summary>
        /// Points ScaleDown did not collect from: empty cells and cells whose object is not
        /// eligible for reshuffling; ScaleGrow leaves them untouched.
        /// </summary>
        private List<Point> _listOfEmptyPoints;

        private IEnumerator ScaleDown()
        {
            // Both lists are rebuilt on every run, so objects from an earlier bash cannot be
            // placed again.
            _listOfEmptyPoints.Clear();
            _listStorageReshuffleScale.Clear();


            // Visits Y diagonals from DimY-1 down to 0, then X diagonals from 1 upward, collecting
            // eligible objects in visit order and shrinking each one; that collection order is
            // what Reshuffle then shuffles.
            for (var j = _GridDimension.DimY - 1; j > -1; --j)
            {
                var firstPartList = Helper.GetDiagonalPointsY(j, _GridDimension.DimX, _GridDimension.DimY);
                foreach (var point in firstPartList)
                {
                    var cell = _CellSuperVisor.Container[point.X, point.Y];
                    var puzzleObject = cell.GamePlayObject;
                    if (puzzleObject != null && IsValidForRemoveFromReshuffling(puzzleObject))
                    {
                        _listStorageReshuffleScale.Add(puzzleObject);
                        cell.ScaleDown();
                        yield return new WaitForSeconds(0.00001f);
                    }
                    else
                    {
                        _listOfEmptyPoints.Add(point);
                    }
                }
            }

            for (var i = 1; i < _GridDimension.DimX; ++i)
            {
                var secondPartList = Helper.GetDiagonalPointsX(i, _GridDimension.DimX, _GridDimension.DimY);
                foreach (var point in secondPartList)
                {
                    var cell = _CellSuperVisor.Container[point.X, point.Y];
                    var puzzleObject = cell.GamePlayObject;
                    if (puzzleObject != null && IsValidForRemoveFromReshuffling(puzzleObject))
                    {
                        _listStorageReshuffleScale.Add(puzzleObject);
                        cell.ScaleDown();
                        yield return new WaitForSeconds(0.00001f);
                    }
                    else
                    {
                        _listOfEmptyPoints.Add(point);
                    }
                }
            }
        }

        #endregion
    }
}
