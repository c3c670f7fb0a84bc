/*
 * Plays the fight in the action area after a move. At the start it takes the filtering set of the
 * tracked pieces and the points of the enemy pieces among them; at the last tracked point it calls
 * PlayersAI.PlayInPreUpdate, so the hero attacks when enemy pieces were tracked and the enemy
 * attacks otherwise; the tracked enemy pieces with no lives left leave the board; then it leaves the
 * play unit (opening the engine after the short workers).
 */
using System.Collections.Generic;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;

namespace Assets.Scripts.Game.GameplayWorkers
{
    public class WorkerPlayers : BaseWorker
    {
        private FilteringSet _filteringSet;
        private List<Point> _enemiesPointsInTrack;

        public WorkerPlayers(ICellSuperVisor cellSuperVisor) : base(cellSuperVisor)
        {
            _enemiesPointsInTrack = new List<Point>();
            _MessageMeetSpecificPoint = EventMessages.EventMeetLastTrackedPointAtPlayers;
            _RequireOpeningUpdateMessage = EventMessages.EventRequireOpenUpdateAtPlayers;
            PlayUnit = GamePlayActUnit.Players;
        }

        protected override bool CheckWorkerValidation()
        {
            // Every move ends with a fight turn: without enemy pieces the enemy attacks.
            return true;
        }

        protected override void PreUpdateManageWorker(List<Point> trackedPoints)
        {
            base.PreUpdateManageWorker(trackedPoints);
            if (!_IsActual) return;

            LastTrackedPoint = trackedPoints[trackedPoints.Count - 1];

            // Taken now, before the tracked runes are removed from the board.
            List<PuzzleGameObject> trackedObjects = _PlayHelper.GetGameObjectsByPoints(trackedPoints);
            _filteringSet = _PlayHelper.GetFilteringSet(trackedObjects);

            _enemiesPointsInTrack.Clear();
            foreach (var puzzleObject in trackedObjects)
            {
                if (puzzleObject.ObjectGroup == ObjectGroupEnum.Enemy)
                {
                    _enemiesPointsInTrack.Add(puzzleObject.Coordinates);
                }
            }
        }

        protected override void Manage()
        {
            AnimationScenario scenario;
            _CellSuperVisor.PlayersAI.PlayInPreUpdate(AttackTypeEnum.Person, _filteringSet,
                _enemiesPointsInTrack, out scenario);

            // Enemy pieces whose lives are used up leave the board like the runes.
            foreach (var point in _enemiesPointsInTrack)
            {
                var cell = _CellSuperVisor.Container[point.X, point.Y];
                if (cell.GamePlayObject != null && cell.GamePlayObject.CurrentHealth <= 0)
                {
                    _CellSuperVisor.WorkersManager.ShowScoreAndRemoveSingleObject(cell);
                }
            }

            OutOfPlayUnit();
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
