/*
 * Clears the slimes next to the chain: each slime touching a tracked piece loses its state,
 * plays its destruction sound and is removed and scored.
 */
using System.Collections.Generic;
using Assets.Scripts.Audio;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.GameplayWorkers
{
    /// <summary>
    /// Its validation looks only for slimes beside the chain and not inside it, unlike the door and
    /// breakable workers, which look at the tracked objects themselves.
    /// </summary>
    public class WorkerSlimes : BaseWorker
    {
        /// <summary>
        /// CheckWorkerValidation fills this list and Manage reads it, so the two must run in that
        /// order for the same chain. Manage clears it.
        /// </summary>
        private List<Point> _listOfNeighboursSlimes;

        public WorkerSlimes(ICellSuperVisor cellSuperVisor) : base(cellSuperVisor)
        {
            _PlayHelper = cellSuperVisor.PlayHelper;
            _listOfNeighboursSlimes = new List<Point>();
            _MessageMeetSpecificPoint = EventMessages.EventMeetLastTrackedPointAtSlimes;
            _RequireOpeningUpdateMessage = EventMessages.EventRequireOpenUpdateAtSlimes;
            PlayUnit = GamePlayActUnit.Slime;
        }

        protected override bool CheckWorkerValidation()
        {
            // Only slimes next to the tracked points count. An empty result means this worker has
            // nothing to do.
            _listOfNeighboursSlimes = _PlayHelper.GetNeighboursByTrackedObjects(_CellSuperVisor.TrackedPoints, ObjectTypeEnum.ObstacleSlime);
            return _listOfNeighboursSlimes.Count != 0;
        }

        protected override void Manage()
        {
            foreach (var slimePoint in _listOfNeighboursSlimes)
            {
                var cell = _CellSuperVisor.Container[slimePoint.X, slimePoint.Y];
                var slime = cell.GamePlayObject;
                // A cell whose object is already gone is skipped.
                if (slime == null) continue;

                slime.KickCounter = 0;
                slime.OnChanged(EventMessages.EventSoundInvokeForPuzzle, SoundPuzzleAreaActionEnum.SlimeDestructed);
                _CellSuperVisor.WorkersManager.ShowScoreAndRemoveSingleObject(cell);
            }
            // The list is cleared so that a repeated Manage without a fresh validation removes
            // nothing.
            _listOfNeighboursSlimes.Clear();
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

            // Once the worker is actual, messages other than the slime message are ignored, and
            // SetWorkerStatus runs before Manage.
            if (message == _MessageMeetSpecificPoint)
            {
                SetWorkerStatus();
                Manage();
            }
        }
    }
}
