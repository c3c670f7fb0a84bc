/*
 * Handles iced humanoid objects on a tracked path. CheckWorkerValidation marks the iced humanoids
 * on the path and stores how many path objects are not iced humanoids. When the last-tracked-point
 * message arrives, Manage collects the marked humanoids, clears their marks and counts a kick on
 * each. It then updates each humanoid's texture state from the stored number and removes those
 * whose state reaches RemoveFromTrack. Validation must run before Manage so that the marks and the
 * count belong to the current path.
 */
using System.Collections.Generic;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.GameplayWorkers
{
    public class WorkerHumanoidIced: BaseWorker
    {
        /// <summary>
        /// Number of non-humanoid objects on the path at validation: six points with two iced
        /// humanoids give 4.
        /// </summary>
        private int _amountOfNoneHumanoids;

        public WorkerHumanoidIced(ICellSuperVisor cellSuperVisor) : base(cellSuperVisor)
        {
            _PlayHelper = cellSuperVisor.PlayHelper;
            _MessageMeetSpecificPoint = EventMessages.EventMeetLastTrackedPointAtIcedHumanoid;
            _RequireOpeningUpdateMessage = EventMessages.EventRequireOpenUpdateAtIcedHumanoid;
            PlayUnit = GamePlayActUnit.IcedHumanoid;
        }

        protected override bool CheckWorkerValidation()
        {
            var gameObjectsByPoints = _PlayHelper.GetGameObjectsByPoints(_CellSuperVisor.TrackedPoints);
            var humanoidIcedGameObjects = gameObjectsByPoints.FindAll(o => o.ObjectType == ObjectTypeEnum.HumanoidIced);
            if (humanoidIcedGameObjects.Count == 0) return false;

            Helper.SelectPuzzleObjectsAsMarked(humanoidIcedGameObjects);
            _amountOfNoneHumanoids = _CellSuperVisor.TrackedPoints.Count - humanoidIcedGameObjects.Count;
            return true;
        }

        private bool IsMarkedKeys(PuzzleGameObject puzzleObject)
        {
            // Null objects are rejected; an object counts only if it is marked and is still an
            // iced humanoid.
            return puzzleObject && (puzzleObject.IsMarked && puzzleObject.ObjectType == ObjectTypeEnum.HumanoidIced);
        }

        protected override void Manage()
        {
            List<Point> pointsGot;
            var value = _PlayHelper.GetGameObjectsByRule(IsMarkedKeys, out pointsGot);
            // Marks are cleared before processing, so they do not carry over into the next path's
            // selection.
            Helper.SelectPuzzleObjectsAsNonMarked(value);

            foreach (var humanoid in value)
            {
                humanoid.KickCounter++;
                var cell = _CellSuperVisor.Container[humanoid.CoordinateX, humanoid.CoordinateY];
                humanoid.SetStateTexturing(_amountOfNoneHumanoids);
                // Objects whose new state is RemoveFromTrack are scored and removed through the
                // workers manager; the others stay with their updated texture.
                if (humanoid.StateTexturing == StateTextureEnum.RemoveFromTrack)
                {
                    _CellSuperVisor.WorkersManager.ShowScoreAndRemoveSingleObject(cell);
                }
            }
            OutOfPlayUnit();
        }

        protected override void PreUpdateManageWorker(List<Point> trackedPoints)
        {
            base.PreUpdateManageWorker(trackedPoints);
            if (!_IsActual) return;

            LastTrackedPoint = trackedPoints[trackedPoints.Count - 1];
        }

        public override void MeetSpecificPoint(string message, Point point)
        {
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
        
    }
}
