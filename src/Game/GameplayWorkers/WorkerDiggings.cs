/*
 * Handles digging obstacles after a tracked path. PreUpdateManageWorker collects the diggings next
 * to the path, and Manage re-textures them and records whether any were destroyed. After falling
 * effects report that they have stopped through the supervisor's Changed event, the worker
 * compares the digging rows left in storage with the initial count, credits the scorer and checks
 * the level objective. It may then lift the whole object storage by a computed number of rows
 * through chained coroutines. The chain ends in NotifyWorkerScoreFinal or OutOfPlayUnit, and each
 * Changed handler unsubscribes on its first matching message, so it runs once per path.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Data;
using Assets.Scripts.Configuration;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.GamePlay.Helpers;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Game.GameplayWorkers
{
    public class WorkerDiggings : BaseWorker
    {
        private readonly IObjectStorage<PuzzleGameObject> _objectsStorage;
        private GridDimension _gridDimension;
        private readonly IGamePlayHelper<PuzzleGameObject> _helper;
        /// <summary>
        /// Digging points next to the current path; PreUpdateManageWorker refills this list and
        /// Manage uses it.
        /// </summary>
        private List<Point> _listOfNeighboursDiggings;
        private IScorer<PuzzleGameObject, ActionAreaGameObject> _scorer;
        /// <summary>
        /// Set in Manage from the result of SetTexturesDiggings; when it is true, DoDigging waits
        /// for falling effects before counting rows.
        /// </summary>
        private bool _hasDestructed;
        /// <summary>
        /// Starts as Long; the ModeWorker setter guards later changes.
        /// </summary>
        private WorkerModeEnum _modeWorker = WorkerModeEnum.Long;

        public WorkerDiggings(ICellSuperVisor cellSuperVisor)
            : base(cellSuperVisor)
        {
            _gridDimension = cellSuperVisor.Dimension;
            _scorer = cellSuperVisor.Scorer;
            _objectsStorage = cellSuperVisor.ObjectsStorage;
            _helper = cellSuperVisor.PlayHelper;
            _listOfNeighboursDiggings = new List<Point>();
            _MessageMeetSpecificPoint = EventMessages.EventMeetLastTrackedPointAtDigging;
            _RequireOpeningUpdateMessage = EventMessages.EventRequireOpenUpdateAtDigging;
            PlayUnit = GamePlayActUnit.Diggings;
        }

        public override WorkerModeEnum ModeWorker
        {
            get { return _modeWorker; }
            set
            {
                // While the worker takes part in the current path, setting Short throws a
                // UnityException; any other assignment is stored.
                if (value == WorkerModeEnum.Short && _IsActual)
                    throw new UnityException(ErrorMessages.ErrorNoValidWorkerMode);
                _modeWorker = value;
            }
        }

        protected override void PreUpdateManageWorker(List<Point> trackedPoints)
        {
            base.PreUpdateManageWorker(trackedPoints);
            if (!_IsActual) return;

            // State from the previous path is reset: the play unit, the destruction flag and the
            // neighbour list, which is replaced by the helper's new result.
            PlayUnit = GamePlayActUnit.Diggings;
            _hasDestructed = false;
            _listOfNeighboursDiggings.Clear();
            _listOfNeighboursDiggings = _helper.GetNeighboursByTrackedObjects(trackedPoints, ObjectTypeEnum.ObstacleDigging);
            // The path end is kept as LastTrackedPoint; trackedPoints must not be empty.
            LastTrackedPoint = trackedPoints[trackedPoints.Count - 1];
        }

        protected override bool CheckWorkerValidation()
        {
            // Validity does not depend on the path: the worker takes part whenever any digging
            // obstacle exists in the storage.
            var listOfDiggings = _objectsStorage.GetListOfObjectsByType(ObjectTypeEnum.ObstacleDigging);
            return listOfDiggings.Count != 0;
        }

        public override void MeetSpecificPoint(string message, Point point)
        {
            if (!_IsActual)
            {
                base.MeetSpecificPoint(message, point);
                return;
            }

            // Other messages are ignored while active; SetWorkerStatus runs before Manage reads
            // ModeWorkerPrevious.
            if (message == _MessageMeetSpecificPoint)
            {
                SetWorkerStatus();
                Manage();
            }
        }

        /// <summary>
        /// This methods manages the movement of a diggings pane above after destructing of nearest neighbour diggings.
        /// </summary>
        protected override void Manage()
        {
            _hasDestructed = _helper.SetTexturesDiggings(_listOfNeighboursDiggings);

            if (ModeWorkerPrevious == WorkerModeEnum.Long) //  Если не было пересечения
            {
                DoDigging();
            }
            else
            {
                // The handler is subscribed before WaitAndOpenEngine starts, and DoDigging runs
                // only when the falling-effects stop message arrives.
                _CellSuperVisor.Changed += WaitFallDownCallBack;
                _CellSuperVisor.StartCoroutine(WaitAndOpenEngine(0.08f));
            }
        }

        private void WaitFallDownCallBack(object sender, EventArgsGeneric<object> e)
        {
            if (e.Info == EventMessages.EventFallDownEffectsStopInternalUsing) // Вошел в очередь на конкретном этапе (internal Change) исполнения.
            {
                // Unsubscribing before DoDigging means the handler acts once, even if the message
                // comes again.
                _CellSuperVisor.Changed -= WaitFallDownCallBack;
                DoDigging();
            }
        }

        /// <summary>
        /// This method does all actions by diggings, required after combinations and corresponding animations was performed.
        /// </summary>
        private void DoDigging()
        {
            if (_hasDestructed)
            {
                // When something was destroyed, rows are counted in CallBackCheckMovingPaneAbove
                // once the falling-effects stop message arrives after movement observation is
                // opened.
                _CellSuperVisor.Changed += CallBackCheckMovingPaneAbove;
                _CellSuperVisor.OpenObservationForMovementPuzzleObjects(false);
            }
            else
            {
                // When nothing was destroyed, the pane check runs only if no digging row is left
                // in the grid; otherwise the play unit is left directly.
                var baseLine = _helper.GetDiggingsRowsInGrid(); // Считаем части в сетке
                if (baseLine == 0) CheckMovingPaneAbove(baseLine);
                else OutOfPlayUnit();
            }
        }

        private void CallBackCheckMovingPaneAbove(object sender, EventArgsGeneric<object> e)
        {
            if (e.Info == EventMessages.EventFallDownEffectsStopInternalUsing) // Вошел в очередь на конкретном этапе (internal Change) исполнения.
            {
                _CellSuperVisor.Changed -= CallBackCheckMovingPaneAbove;
                var currentDiggingRowsWithinGrid = _helper.GetDiggingsRowsInGrid(); // Считаем части в сетке
                CheckMovingPaneAbove(currentDiggingRowsWithinGrid);
            }
        }

        private void CheckMovingPaneAbove(int currentDiggingRowsWithinGrid)
        {
            var rowsInStorage = _helper.GetDiggingsRowsInStorage(); // Считаем части в хранилище
            var initialRowsInStorage = _CellSuperVisor.InitialDiggingsInStotage;
            if (initialRowsInStorage - rowsInStorage < 0) // Приказано выжить (без ScorePoints)
            {
                NotifyWorkerScoreFinal();
                return;
            }
            // The amount is measured against the initial storage count, not the previous path: an
            // initial count of 6 and a current count of 4 pass 2.
            _scorer.IncreaseDigging(initialRowsInStorage - rowsInStorage);

            if (_CellSuperVisor.CheckLevelObjectiveWinOrLose(false)) // Конец игры по выполнению.
            {
                NotifyWorkerScoreFinal();
                return;
            }

            int actionLine;
            var result = IsRequireMoveAbove(currentDiggingRowsWithinGrid, out actionLine); // Определяем, требуется ли поднимать пласт

            // A zero row count means no lift is needed, and the worker finishes at once.
            if (actionLine == 0)
            {
                NotifyWorkerScoreFinal(); // Пласт не нуждается в поднятии
                return;
            }

            if (result)
            {
                // BRKPuzzle borders are cleared before the move; the worker then marks itself
                // active, opens updates and switches the supervisor to storage-driven updates,
                // which NotifyWorkerScoreFinal later sets back to CellUpdates.
                ClearBorderedPuzzlesBeforeMoving();

                IsActive = true;
                _CellSuperVisor.IsClosedUpdate = false;
                _CellSuperVisor.UpdateMode = UpdateModeEnum.ObjectStorage;
                _CellSuperVisor.StartCoroutine(ManageDiggingsMovePane(actionLine));
            }
            else
            {
                NotifyWorkerScoreFinal();
            }
        }

        private void ClearBorderedPuzzlesBeforeMoving()
        {
            var diggingsNeighbourPuzzles = _helper.GetArrayOfPositionsByType(ObjectTypeEnum.BRKPuzzle);
            _helper.ClearBorders(diggingsNeighbourPuzzles);
        }

        private IEnumerator ManageDiggingsMovePane(int moveSteps)
        {
            // Supervisor subscriptions are dropped for the move and restored in OutOfDiggingMove;
            // the steps run in order: shift every object, wait for movement to end, then wait for
            // falling down.
            _CellSuperVisor.Unsubscribe();
            yield return _CellSuperVisor.StartCoroutine(DiggingsMoveFromBottom(moveSteps));
            yield return _CellSuperVisor.StartCoroutine(_helper.WaitWhileMovementByObjectsStorage(StartWaitingFallDown));
        }

        private void StartWaitingFallDown()
        {
            _CellSuperVisor.StartCoroutine(Helper.WaitWhileFallDown(OutOfDiggingMove, _objectsStorage));
        }

        private IEnumerator DiggingsMoveFromBottom(int moveSteps)
        {
            for (var i = _objectsStorage.Count - 1; i > -1; i--)
            {
                // Each storage object gets a single-point track moveSteps further along Y at speed
                // 0.05; an object at (3, -2) moved two steps targets (3, 0).
                var trackList = new List<Point>();
                var position = _objectsStorage[i].Coordinates;
                trackList.Add(new Point(position.X, position.Y + moveSteps));
                _objectsStorage[i].Speed = 0.05f;
                _objectsStorage[i].OwnTrackList = trackList;
            }

            // Movement starts in a separate pass, only after every track has been assigned.
            for (var i = 0; i < _objectsStorage.Count; i++)
            {
                _objectsStorage[i].MoveByOwnTrackList();
            }
            yield return null;
        }

        private void OutOfDiggingMove()
        {
            // Undoes the move setup: updates are closed again, extra elements at the top are
            // cleared and subscriptions are restored before the worker finishes.
            _CellSuperVisor.IsClosedUpdate = true;
            _helper.ClearExtraTopElements();
            _CellSuperVisor.Subscribe();
            NotifyWorkerScoreFinal();
        }

        private bool IsRequireMoveAbove(int diggingRowsWithinGrid, out int rowsforMoving)
        {
            rowsforMoving = 0;
            // Lifting requires that no digging row is left inside the grid; after that, criteria
            // 2, 1 and 0 are tried in this order, and the first that finds a lift supplies
            // rowsforMoving.
            if (diggingRowsWithinGrid > 0) return false;  // Требуются, чтобы все пласты были в основной сетке.

            int criterium;
            bool isExists;
            for (criterium = 2; criterium > -1; criterium--)
            {
                rowsforMoving = GetRowsForMoving(criterium, out isExists);
                if (isExists) return true;
            }

            return false;
        }

        /// <summary>
        /// Walks the stored rows -1, -2 and onward, checking column 0 for an added component; the
        /// first missing one marks the end of the stored rows.
        /// </summary>
        private int GetRowsForMoving(int criterium, out bool isExists)
        {
            var result = 0;
            var dividedRows = 0;

            if (criterium == 0)  // Не иметь пласты вообще
            {
                // Criterion 0 counts every stored row: with objects at rows -1 to -3 in column 0
                // and none at -4, result reaches 4, steps back to 3 and reports 3 as existing; no
                // stored rows at all reports not existing.
                var requiredCondition = false;
                while (!requiredCondition)
                {
                    result++;
                    if (_objectsStorage.GetGameObjectByPosition(new Point(0, -result), ObjectGroupEnum.AddedComponent) != null)
                    {
                        if (IsRowWithDiggings(-result))
                            dividedRows++;
                    }
                    else
                    {
                        requiredCondition = true;
                        result--; 
                    }
                }
                isExists = result > 0;
                return result; 
            }

            if (criterium > 0)
            {
                // Criterion n stops at the depth where the n-th row holding a digging is seen, if
                // that depth is less than DimY; with criterion 2, diggings at rows -1 and -3 and
                // DimY 8, depths 1, 2 and 3 give counts 1, 1 and 2, so 3 is returned as existing.
                while (dividedRows < criterium) // Иметь пласт столько раз, сколько в критерии
                {
                    result++;
                    if (_objectsStorage.GetGameObjectByPosition(new Point(0, -result), ObjectGroupEnum.AddedComponent) != null)
                    {
                        if (IsRowWithDiggings(-result))
                            dividedRows++;
                    }
                    else
                    {
                        // Running out of stored rows first reports not existing, with the last
                        // stored depth.
                        isExists = false;
                        return result - 1; 
                    }
                    
                    if (dividedRows == criterium && result < _gridDimension.DimY)
                    {
                        isExists = true;
                        return result;
                    }
                }
            }

            // Reached when the n-th digging row lies at a depth of DimY or more, or for a negative
            // criterion; no lift is reported.
            isExists = false;
            return  result;
        }

        private bool IsRowWithDiggings(int row)
        {
            // Negative rows are searched in the storage, and all other rows are read from the grid
            // container.
            if (row < 0)
            {
                for (var i = 0; i < _gridDimension.DimX; i++)
                {
                    var temp = _objectsStorage.GetGameObjectByPosition(new Point(i, row), ObjectGroupEnum.AddedComponent);
                    if (temp != null && temp.ObjectType == ObjectTypeEnum.ObstacleDigging)
                        return true;
                }
                return false;
            }

            for (var i = 0; i < _gridDimension.DimX; i++)
            {
                if (_CellSuperVisor.Container[i, row].ObjectType == ObjectTypeEnum.ObstacleDigging)
                    return true;
            }

            return false;
        }

        private void NotifyWorkerScoreFinal()
        {
            // Resets the active flag and update mode set for the move, then reports the worker
            // finished.
            IsActive = false;
            _CellSuperVisor.UpdateMode = UpdateModeEnum.CellUpdates;
            NotifyWorkerFinish(_RequireOpeningUpdateMessage, this);
        }
    }
}
