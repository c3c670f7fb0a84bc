/*
 * Breaks the three-part obstacles (barrels, crates...) taken into the chain: each chain kicks
 * them once, and the third kick removes and scores them.
 */
using System.Collections.Generic;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.GameplayWorkers
{
    /// <summary>
    /// Validation marks the breakables in the chain, and Manage finds them again by that mark, so
    /// the two must run in that order.
    /// </summary>
    public class WorkerThreePartsBreakableObstacle : BaseWorker
    {
        /// <summary>
        /// The number of kicks needed to remove an obstacle. The counter is stored only while it
        /// stays below this value.
        /// </summary>
        private const int MaxKicks = 3;

        public WorkerThreePartsBreakableObstacle(ICellSuperVisor cellSuperVisor) : base(cellSuperVisor)
        {
            _PlayHelper = cellSuperVisor.PlayHelper;
            _MessageMeetSpecificPoint = EventMessages.EventMeetLastTrackedPointAtThreePartsBreakable;
            _RequireOpeningUpdateMessage = EventMessages.EventRequireOpenUpdateAtThreePartsBreakable;
            PlayUnit = GamePlayActUnit.ThreePartsBreakableObstacles;
        }

        protected override bool CheckWorkerValidation()
        {
            var gameObjectsByPoints = _PlayHelper.GetGameObjectsByPoints(_CellSuperVisor.TrackedPoints);
            var breakableGameObjects = gameObjectsByPoints.FindAll(o => o.ObjectType == ObjectTypeEnum.ObstacleThreePartsBreakable);
            if (breakableGameObjects.Count == 0) return false;

            // The breakables are marked so that Manage can pick them up through IsMarkedBreakable.
            Helper.SelectPuzzleObjectsAsMarked(breakableGameObjects);
            return true;
        }

        private bool IsMarkedBreakable(PuzzleGameObject puzzleObject)
        {
            // Unity's implicit bool check drops null and destroyed objects first.
            return puzzleObject && (puzzleObject.IsMarked && puzzleObject.ObjectType == ObjectTypeEnum.ObstacleThreePartsBreakable);
        }

        protected override void Manage()
        {
            List<Point> pointsGot;
            var value = _PlayHelper.GetGameObjectsByRule(IsMarkedBreakable, out pointsGot);
            // The breakables are unmarked before the loop, so no mark is left for a later chain.
            Helper.SelectPuzzleObjectsAsNonMarked(value);

            foreach (var breakable in value)
            {
                var cell = _CellSuperVisor.Container[breakable.CoordinateX, breakable.CoordinateY];
                // Example: a fresh obstacle at 0 goes to 1 and then to 2. On the third chain, 2 +
                // 1 equals MaxKicks, so the obstacle is removed and scored instead of having its
                // counter stored.
                var kickCounter = breakable.KickCounter + 1;
                if (kickCounter == MaxKicks)
                {
                    _CellSuperVisor.WorkersManager.ShowScoreAndRemoveSingleObject(cell);
                }
                else
                {
                    breakable.KickCounter = kickCounter;
                }
            }
            // Unlike in the runic door worker, every path ends the play unit right here.
            OutOfPlayUnit();
        }

        protected override void PreUpdateManageWorker(List<Point> trackedPoints)
        {
            base.PreUpdateManageWorker(trackedPoints);
            if (!_IsActual) return;

            // Expects at least one tracked point whenever the worker is actual.
            LastTrackedPoint = trackedPoints[trackedPoints.Count - 1];
        }

        public override void MeetSpecificPoint(string message, Point point)
        {
            if (!_IsActual)
            {
                base.MeetSpecificPoint(message, point);
                return;
            }

            // Once the worker is actual, only its own message runs SetWorkerStatus and then
            // Manage.
            if (message == _MessageMeetSpecificPoint)
            {
                SetWorkerStatus();
                Manage();
            }
        }
    }
}
