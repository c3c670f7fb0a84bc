/*
 * Runs the warrior Double Bash combo. When the tracked chain resolves to this combo, it marks the
 * Match7 power-ups and notes the diggings next to the chain. Once the last tracked point is
 * reached, it retextures those diggings and then either explodes the power-ups first or starts the
 * bash at once, depending on the worker's previous and current modes. The bash is a chain of
 * coroutines on the cell supervisor: ScaleDown shrinks each reshuffle-removable object diagonal by
 * diagonal and records every other cell it visits. ScaleGrow then clears those objects and has the
 * magic sorter place them back grouped by colour, after which the worker reports finishing with
 * its open-update message. ScaleDown writes the recorded-cell list that ScaleGrow reads, so the
 * two must run in that order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Data;
using Assets.Scripts.Game.Commands.ConcreteCommands;
using Assets.Scripts.Game.Commands.Contexts;
using Assets.Scripts.Game.Commands.Infrastructure;
using Assets.Scripts.Game.Effects;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.Game.GameplayWorkers.Helpers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels;
using Assets.Scripts.Shared;
using UnityEngine;
using Cell = Assets.Scripts.GamePlay.Cell;
using Point = Assets.Scripts.Shared.Point;
using Vector = Assets.Scripts.Shared.Vector;

namespace Assets.Scripts.Game.GameplayWorkers.WorkerWarriorPlayerRole.WorkerWarriorComboMode
{
    public class WorkerDoubleBash : BaseWorker
    {
        /// <summary>
        /// Collects each object shrunk by ScaleDown; cleared at the start of ScaleDown and again
        /// when the worker finishes.
        /// </summary>
        private readonly List<PuzzleGameObject> _listStorageMagicSorter;
        /// <summary>
        /// Digging obstacles next to the tracked chain, found in PreUpdateManageWorker and
        /// retextured in Manage.
        /// </summary>
        private List<Point> _totalListOfDiggingsAreNeighboursForTrackedObjects;
        /// <summary>
        /// Cells ScaleDown did not shrink, either empty or holding an object not removable by
        /// reshuffling; ScaleGrow hands them to the sorter as restricted positions.
        /// </summary>
        private List<Point> _listOfEmptyPoints;
        private MagicSorterHelper<PuzzleGameObject> _magicSorterHelper;

        public WorkerDoubleBash(ICellSuperVisor cellSuperVisor) : base(cellSuperVisor)
        {
            _listStorageMagicSorter = new List<PuzzleGameObject>();
            _totalListOfDiggingsAreNeighboursForTrackedObjects = new List<Point>();
            _listOfEmptyPoints = new List<Point>();
            // The sorter is built over the supervisor's own cell container, so its placements act
            // on the live grid.
            _magicSorterHelper = new MagicSorterHelper<PuzzleGameObject>(StaticWorkerHelper.Dimension, _CellSuperVisor.Container);

            // The first message is the one MeetSpecificPoint reacts to; the second is sent when
            // the bash has finished.
            _MessageMeetSpecificPoint = EventMessages.EventMeetLastTrackedPointAtDoubleBash;
            _RequireOpeningUpdateMessage = EventMessages.EventRequireOpenUpdateAtDoubleBash;

            PlayUnit = GamePlayActUnit.WarriorComboDoubleBash;
        }

        /// <summary>
        /// Accepts only the main warrior role with tracked objects the helper classifies as Double
        /// Bash; any other result, including a different valid warrior combo, gives false.
        /// </summary>
        protected override bool CheckWorkerValidation()
        {
            if (_CellSuperVisor.PlayerRole != PlayerRoleEnum.MainRoleWarrior) return false;

            List<PuzzleGameObject> list = StaticWorkerHelper.GetGameObjectsByPoints(_CellSuperVisor.TrackedPoints);
            GamePlayActUnit selected;
            bool isValid = StaticWorkerHelper.IsValidWarriorPowerUpWorker(list, out selected);
            if (isValid && selected == GamePlayActUnit.WarriorComboDoubleBash)
                return true;
            return false;
        }

        protected override void PreUpdateManageWorker(List<Point> trackedPoints)
        {
            base.PreUpdateManageWorker(trackedPoints);
            // When the base marks the worker as not actual, the per-chain state below keeps its
            // earlier values.
            if (!_IsActual) return;

            _totalListOfDiggingsAreNeighboursForTrackedObjects.Clear();
            // Last() needs at least one tracked point.
            LastTrackedPoint = trackedPoints.Last();
            _totalListOfDiggingsAreNeighboursForTrackedObjects = StaticWorkerHelper.GetNeighboursByTrackedObjects(trackedPoints, ObjectTypeEnum.ObstacleDigging);

            // Marked Match7 power-ups are fetched again later through GetMarkedObjects when the
            // explosion runs.
            SetMarkedObjects(o => o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch7);
        }

        public override void MeetSpecificPoint(string message, Point point)
        {
            // A non-actual worker passes the call to the base; an actual one reacts only to its
            // own message and ignores any other.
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
            // Diggings are retextured only when the chain had any.
            if (_totalListOfDiggingsAreNeighboursForTrackedObjects.Count > 0)
                StaticWorkerHelper.SetTexturesDiggings(_totalListOfDiggingsAreNeighboursForTrackedObjects);

            OpenEngine();
        }

        private void RemovePowerUps(out Point[] powerUpPoints)
        {
            List<PuzzleGameObject> listPowerUpObjects = GetMarkedObjects(o => o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch7);
            powerUpPoints = StaticWorkerHelper.GetPointsArrayByGameObjects(listPowerUpObjects);
            foreach (PuzzleGameObject puzzle in listPowerUpObjects)
            {
                Cell cell = _CellSuperVisor.Container[puzzle.CoordinateX, puzzle.CoordinateY];
                _CellSuperVisor.WorkersManager.ShowScoreAndRemoveSingleObject(cell);
            }
        }

        private void OpenEngine()
        {
            // Previous Long: explode, and bash after the refill. Previous Short with current
            // Short: bash at once. Previous Short with any other current mode: explode first. Any
            // other previous mode does nothing here.
            if (ModeWorkerPrevious == WorkerModeEnum.Long)
                ExplodePowerUpPoint();

            if (ModeWorkerPrevious == WorkerModeEnum.Short)
            {
                if (ModeWorker == WorkerModeEnum.Short)
                    DoDoubleBash();
                else
                    ExplodePowerUpPoint();
            }
        }

        private void ExplodePowerUpPoint()
        {
            List<PuzzleGameObject> listPowerUpObjects = GetMarkedObjects(o => o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch7);
            Point[] powerUpPoints = StaticWorkerHelper.GetPointsArrayByGameObjects(listPowerUpObjects);

            FlashEffectsProvider effectsProvider = _CellSuperVisor.WorkersManager.EffectsProvider;
            IFlashCommand command = effectsProvider.GetSingleExplosionEffect(powerUpPoints, FlashAreaEnum.Grid);
            // The handler is subscribed before the wait coroutine starts, so a change raised as
            // soon as that coroutine begins still reaches it; the bash then starts from
            // CallBackStopMovements.
            command.EndCommandEvent += (o, e) =>
            {
                _CellSuperVisor.Changed += CallBackStopMovements;
                _CellSuperVisor.StartCoroutine(WaitAndOpenEngine(0.08f));
            };
            command.Execute();
        }

        private void DoDoubleBash()
        {
            IsActive = true;
            ManageDoubleBashScaling();
        }

        private void ReplaceEmptyPowerUpPointByRune(Point[] powerUpPoints)
        {
            IDataProvider dataProvider = _CellSuperVisor.DataProvider;
            ObjectTypeIdentifier currentConcretePuzzel = dataProvider.GetRandomConcreteRuneTypeAddNewObject();
            IObjectStorage<PuzzleGameObject> storage = _CellSuperVisor.ObjectsStorage;
            foreach (Point point in powerUpPoints)
            {
                PuzzleGameObject stub;
                storage.AddGameObject(currentConcretePuzzel.ObjectType, point, out stub);
            }
        }

        /// <summary>
        /// Reacts only to the fall-down stop message and unsubscribes itself on it, so one
        /// explosion leads to one bash.
        /// </summary>
        private void CallBackStopMovements(object sender, EventArgsGeneric<object> e)
        {
            if (e.Info == EventMessages.EventFallDownEffectsStopInternalUsing)
            {
                _CellSuperVisor.Changed -= CallBackStopMovements;

                DoDoubleBash();
            }
        }

        private void ManageDoubleBashScaling()
        {
            _CellSuperVisor.StartCoroutine(ManageDoubleBashEnumerator());
        }

        /// <summary>
        /// ScaleDown runs to its end, then the helper waits for the shrinking and calls
        /// ReverseFromScaleDown, which starts the grow phase the same way.
        /// </summary>
        private IEnumerator ManageDoubleBashEnumerator()
        {
            yield return _CellSuperVisor.StartCoroutine(ScaleDown());
            yield return _CellSuperVisor.StartCoroutine(StaticWorkerHelper.WaitWhileScalingDown(ReverseFromScaleDown));
        }

        private void ReverseFromScaleDown()
        {
            _CellSuperVisor.StartCoroutine(ReverseFromScaleDownEnumerator());
        }

        private IEnumerator ReverseFromScaleDownEnumerator()
        {
            Debug.Log("Magic Sorter Scale Grow block");
            yield return _CellSuperVisor.StartCoroutine(ScaleGrow());
            yield return _CellSuperVisor.StartCoroutine(StaticWorkerHelper.WaitWhileScalingGrow(NotifyWorkerScoreFinal));
        }

        /// <summary>
        /// Last step of the chain: empties the shrunk-object list and sends the open-update message
        /// with this worker as sender.
        /// </summary>
        private void NotifyWorkerScoreFinal()
        {
            _listStorageMagicSorter.Clear();
            NotifyWorkerFinish(_RequireOpeningUpdateMessage, this);
        }

        private IEnumerator ScaleGrow()
        {
            List<Point> points = Helper.GetAllPointsInGrid(_GridDimension.DimX, _GridDimension.DimY);
            // Objects are gathered before the loop below removes them from their cells; collected
            // afterwards, the list would be empty.
            List<PuzzleGameObject> reshuffledPuzzlesList = StaticWorkerHelper.GetGameObjectsByPoints(points, o => Helper.IsValidToRemoveByReshuffling(o.ObjectGroup));

            var coloredPuzzlesRed = reshuffledPuzzlesList.FindAll(o => o.Color == ColorEnum.Red);
            var coloredPuzzlesBlue = reshuffledPuzzlesList.FindAll(o => o.Color == ColorEnum.Blue);
            var coloredPuzzlesGreen = reshuffledPuzzlesList.FindAll(o => o.Color == ColorEnum.Green);
            var coloredPuzzlesYellow = reshuffledPuzzlesList.FindAll(o => o.Color == ColorEnum.Yellow);
            var coloredPuzzlesPurple = reshuffledPuzzlesList.FindAll(o => o.Color == ColorEnum.Purple);
            var coloredPuzzlesUndefined = reshuffledPuzzlesList.FindAll(o => o.Color == ColorEnum.Undefined);

            // Detaches every reshuffle-removable object from its cell so the sorter can refill
            // those cells; other objects stay where they are.
            for (int i = 0; i < _GridDimension.DimX; i++)
            {
                for (int j = 0; j < _GridDimension.DimY; j++)
                {
                    Cell cell = _CellSuperVisor.Container[i, j];
                    PuzzleGameObject puzzleObject = cell.GamePlayObject;
                    if (puzzleObject != null && IsValidForRemoveFromMagicSorter(puzzleObject))
                        cell.RemoveGamePlayObject();
                }
            }

            // Cells ScaleDown recorded as empty or non-removable are kept out of the sorter's
            // placements.
            _magicSorterHelper.SetRestrictedPositions(_listOfEmptyPoints);

            // Colours are placed one group at a time, each sort finishing before the next starts:
            // blue top right, yellow top left, red bottom left, green bottom right, then purple
            // and undefined into any remaining places. An empty group is skipped.
            if (coloredPuzzlesBlue.Count != 0)
                yield return _CellSuperVisor.StartCoroutine(_magicSorterHelper.MagicSortRightTopCorner(coloredPuzzlesBlue));

            if (coloredPuzzlesYellow.Count != 0)
                yield return _CellSuperVisor.StartCoroutine(_magicSorterHelper.MagicSortLeftTopCorner(coloredPuzzlesYellow));

            if (coloredPuzzlesRed.Count != 0)
                yield return _CellSuperVisor.StartCoroutine(_magicSorterHelper.MagicSortLeftBottomCorner(coloredPuzzlesRed));

            if (coloredPuzzlesGreen.Count != 0)
                yield return _CellSuperVisor.StartCoroutine(_magicSorterHelper.MagicSortRightBottomCorner(coloredPuzzlesGreen));

            if (coloredPuzzlesPurple.Count != 0)
                yield return _CellSuperVisor.StartCoroutine(_magicSorterHelper.MagicSortAnyEmptyPlaces(coloredPuzzlesPurple));

            if (coloredPuzzlesUndefined.Count != 0)
                yield return _CellSuperVisor.StartCoroutine(_magicSorterHelper.MagicSortAnyEmptyPlaces(coloredPuzzlesUndefined));
        }


       // Magic Sorter engine Runing //
        private bool IsValidForRemoveFromMagicSorter(PuzzleGameObject puzzleObject)
        {
            // Uses the same reshuffle rule as ScaleGrow's collection, so the shrunk set matches
            // the set regrown.
            return Helper.IsValidToRemoveByReshuffling(puzzleObject.ObjectGroup);
        }

        /// <summary>
        /// Visits the diagonals from GetDiagonalPointsY for j = DimY-1 down to 0, then those from
        /// GetDiagonalPointsX for i = 1 to DimX-1; on a 3 by 3 grid that is j = 2, 1, 0 and then i
        /// = 1, 2, five diagonals in all.
        /// </summary>
        private IEnumerator ScaleDown()
        {
            _listStorageMagicSorter.Clear();
            _listOfEmptyPoints.Clear();

            int temp = _GridDimension.DimY - 1;

            for (int j = temp; j > -1; j--)
            {
                List<Point> firstPartList = Helper.GetDiagonalPointsY(j, _GridDimension.DimX, _GridDimension.DimY);

                foreach (Point point in firstPartList)
                {
                    Cell cell = _CellSuperVisor.Container[point.X, point.Y];
                    PuzzleGameObject puzzleObject = cell.GamePlayObject;
                    if (puzzleObject != null && IsValidForRemoveFromMagicSorter(puzzleObject))
                    {
                        _listStorageMagicSorter.Add(puzzleObject);
                        cell.ScaleDown();
                        // Yielding a wait after each shrink makes each one start at least a frame
                        // after the previous, giving a staggered sweep.
                        yield return new WaitForSeconds(0.00001f);
                    }
                    else
                    {
                        // Kept for ScaleGrow as a restricted position.
                        _listOfEmptyPoints.Add(point);
                    }
                }
            }

            for (int i = 1; i < _GridDimension.DimX; i++)
            {
                var secondPartList = Helper.GetDiagonalPointsX(i, _GridDimension.DimX, _GridDimension.DimY);

                foreach (Point point in secondPartList)
                {
                    Cell cell = _CellSuperVisor.Container[point.X, point.Y];
                    PuzzleGameObject puzzleObject = cell.GamePlayObject;
                    if (puzzleObject != null && IsValidForRemoveFromMagicSorter(puzzleObject))
                    {
                        _listStorageMagicSorter.Add(puzzleObject);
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
        // Magic Sorter engine Endding //
    }
}
