/*
 * Runs the warrior's swipe power-up, set off by a PowerUpWarriorMatch6 object in the tracked
 * chain. PreUpdateManageWorker works from the bomb's position to precompute the random blast
 * candidates and several groups of digging obstacles: those in the blast, those directly next to
 * the bomb, the remaining blast diggings, and those next to tracked objects. When the last tracked
 * point is met, Manage scores and removes the bomb, then runs a timed explosion command whose
 * collector returns the candidates with diggings filtered out. The command's end callback
 * retextures the digging groups, then reports the finish in Short mode or calls OpenEngineFinally
 * otherwise.
 */
using System.Collections.Generic;
using Assets.Scripts.Game.Commands.Contexts;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.Shared;
using UnityEngine;
using Assets.Scripts.Game.Commands.Infrastructure;
using Assets.Scripts.Game.Commands.ConcreteCommands;

namespace Assets.Scripts.Game.GameplayWorkers.WorkerWarriorPlayerRole.WorkerWarriorGroup
{
    public class WorkerSwipe : BasePowerUpWorker
    {
        #region Constructors

        public WorkerSwipe(ICellSuperVisor cellSuperVisor)
            : base(cellSuperVisor)
        {
            _totalListOfDiggingsAreNeighboursForTrackedObjects = new List<Point>();
            _nonFilteredCandidatesToDestructionByPowerUp = new List<Point>();
            _listOfDiggingsDirectlyUnderBomb = new List<Point>();
            _totalListOfDiggingsAtExplosionZone = new List<Point>();
            _listTrackedObjectsNeighboursDiggingsExcludedUnderBomb = new List<Point>();
            _listOfDiggingsDiagonalForBomb = new List<Point>();

            _MessageMeetSpecificPoint = EventMessages.EventMeetLastTrackedPointAtSwipe;
            _RequireOpeningUpdateMessage = EventMessages.EventRequireOpenUpdateAtSwipe;
            PlayUnit = GamePlayActUnit.WarriorSwipe;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Accepts the worker only in the warrior role and only when the tracked objects' power-up
        /// check succeeds with WarriorSwipe as the master act unit.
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
            if (successWorkerCheck && masterActUnit == GamePlayActUnit.WarriorSwipe)
            {
                return true;
            }
            return false;
        }

        protected override void PreUpdateManageWorker(List<Point> trackedPoints)
        {
            base.PreUpdateManageWorker(trackedPoints);
            // Only an engaged worker recomputes, and all six lists are cleared first so points
            // from an earlier move do not carry over.
            if (!_IsActual) return;
            _CellSuperVisor.SetGamePlayUnit(GamePlayActUnit.WarriorSwipe);
            _totalListOfDiggingsAreNeighboursForTrackedObjects.Clear();
            _nonFilteredCandidatesToDestructionByPowerUp.Clear();
            _totalListOfDiggingsAtExplosionZone.Clear();
            _listOfDiggingsDirectlyUnderBomb.Clear();
            _listTrackedObjectsNeighboursDiggingsExcludedUnderBomb.Clear();
            _listOfDiggingsDiagonalForBomb.Clear();
            LastTrackedPoint = trackedPoints[trackedPoints.Count - 1];

            // Find returns null when no tracked object is a PowerUpWarriorMatch6, so the tracked
            // chain must contain one; the first match found becomes the bomb.
            var bomb = this.GetGameObjectsByPoints(trackedPoints).Find(
                o => o.ObjectType == ObjectTypeEnum.PowerUpWarriorMatch6);
            FlashStartPoint = bomb.Coordinates;
            _totalListOfDiggingsAreNeighboursForTrackedObjects =
                this.GetNeighboursByTrackedObjects(trackedPoints, ObjectTypeEnum.ObstacleDigging);
            // Passes 8 and IsValidToRemoveByPowerUp to the random neighbour picker around the
            // bomb; this gives the raw blast candidates, diggings still included.
            _nonFilteredCandidatesToDestructionByPowerUp = GetNonFilteredCandidatesToDestructionByPowerUp(new List<Point>
            {
                bomb.Coordinates
            });
            // Blast diggings are taken out of the candidates later and get retextured at the end
            // instead of being passed to the explosion.
            _totalListOfDiggingsAtExplosionZone = _nonFilteredCandidatesToDestructionByPowerUp.FindAll(o => this.GetGameObjectByPoint(o).ObjectType == ObjectTypeEnum.ObstacleDigging);
            _listOfDiggingsDirectlyUnderBomb = GetDiggingsDirectlyUnderBomb(new List<Point>
            {
                bomb.Coordinates
            });
            // A blast digging directly next to the bomb lands only in the under-bomb list, never
            // also in the diagonal list; tracked-object neighbours are split from the under-bomb
            // list the same way.
            _listOfDiggingsDiagonalForBomb =
                _totalListOfDiggingsAtExplosionZone.FindAll(o => !_listOfDiggingsDirectlyUnderBomb.Contains(o));
            _listTrackedObjectsNeighboursDiggingsExcludedUnderBomb =
                _totalListOfDiggingsAreNeighboursForTrackedObjects.FindAll(o => !_listOfDiggingsDirectlyUnderBomb.Contains(o));
            // The result is the same list object as _nonFilteredCandidatesToDestructionByPowerUp,
            // filtered in place.
            _candidatesToDestructionByPowerUp = GetFilteredCandidatesToDestructionByPowerUp();
        }

        private List<Point> _totalListOfDiggingsAreNeighboursForTrackedObjects;
        private List<Point> _nonFilteredCandidatesToDestructionByPowerUp;
        private List<Point> _totalListOfDiggingsAtExplosionZone;
        private List<Point> _listOfDiggingsDirectlyUnderBomb;
        private List<Point> _listTrackedObjectsNeighboursDiggingsExcludedUnderBomb;
        private List<Point> _listOfDiggingsDiagonalForBomb;

        private List<Point> GetDiggingsDirectlyUnderBomb(IEnumerable<Point> bombPoints)
        {
            var result = new List<Point>();
            foreach (var bombPoint in bombPoints)
            {
                // A cross neighbour holding a digging is added once even when several bombs share
                // it; empty cells are skipped.
                var directDownPoints = this.GetOneStepCrossPointsForPoint(bombPoint);
                foreach (var directDownPoint in directDownPoints)
                {
                    var downObject = this.GetGameObjectByPoint(directDownPoint);
                    if (downObject != null && downObject.ObjectType == ObjectTypeEnum.ObstacleDigging)
                    {
                        if (!result.Contains(directDownPoint))
                        {
                            result.Add(directDownPoint);
                        }
                    }
                }
            }
            return result;
        }
        private List<Point> GetNonFilteredCandidatesToDestructionByPowerUp(IEnumerable<Point> bombsPoints)
        {
            var totalCandidatesPoints = new List<Point>();
            foreach (var bombPoint in bombsPoints)
            {
                // Merges each bomb's candidates into one list, keeping only the first occurrence
                // of a point.
                var candidatesPoints = this.GetRandomNeighboursAroundPointWithValidation(bombPoint, 8, Helper.IsValidToRemoveByPowerUp);

                foreach (var point in candidatesPoints)
                {
                    if (!totalCandidatesPoints.Contains(point))
                    {
                        totalCandidatesPoints.Add(point);
                    }
                }
            }
            return totalCandidatesPoints;
        }
        public override void MeetSpecificPoint(string message, Point point)
        {
            if (!_IsActual)
            {
                base.MeetSpecificPoint(message, point);
                return;
            }

            // When not engaged the base class handles the point; otherwise only this worker's own
            // last-point message triggers the swipe.
            if (message == _MessageMeetSpecificPoint)
            {
                SetWorkerStatus();
                Manage();
            }
        }

        protected override void Manage()
        {
            // The bomb is scored and removed before the explosion is started from its cell.
            IncreaseScoreByPowerUp(ObjectTypeEnum.PowerUpWarriorMatch6);
            RemovePowerUp(FlashStartPoint);
            ConfigureAndRunCommands(FlashStartPoint);
        }
        private void RemovePowerUp(Point keyPoint)
        {
            var localGameCell = _CellSuperVisor.Container[keyPoint.X, keyPoint.Y];
            _CellSuperVisor.WorkersManager.ShowScoreAndRemoveSingleObject(localGameCell);
        }
        private void ConfigureAndRunCommands(Point keyPoint)
        {
            // CollectorFunction goes into the context, so the command receives the precomputed
            // candidates rather than choosing its own; 8 is passed along with the bomb point.
            var commandExecutionContext = new ExplosionContext(_GridDimension, ColorEnum.Undefined, CollectorFunction, FlashAreaEnum.Grid, ExplosionMode.ExplosionInside, false);
            IFlashCommand flashCommand = new CommandExplosionDestroyTimed(commandExecutionContext, keyPoint, 8, _CellSuperVisor);
            flashCommand.EndCommandEvent += CallBackFinishCommand;
            flashCommand.Execute();
        }

        private List<Point> CollectorFunction(Point keyPoint, int amount)
        {
            // Ignores keyPoint and amount. Calling the filter again changes nothing, because the
            // diggings are already gone from the list: candidates [(1,1), (2,1), (3,2)] with a
            // digging at (2,1) give [(1,1), (3,2)] on the first call and the same list afterwards.
            return GetFilteredCandidatesToDestructionByPowerUp();
        }
        private List<Point> GetFilteredCandidatesToDestructionByPowerUp()
        {
            // Removal acts on the candidate list while the loop walks the separate digging list,
            // so the loop itself is not disturbed.
            foreach (var point in _totalListOfDiggingsAtExplosionZone)
            {
                if (_nonFilteredCandidatesToDestructionByPowerUp.Contains(point))
                {
                    _nonFilteredCandidatesToDestructionByPowerUp.Remove(point);
                }
            }
            return _nonFilteredCandidatesToDestructionByPowerUp;
        }
        private void CallBackFinishCommand(object sender, EventArgsGeneric<object> e)
        {
            // Diggings directly next to the bomb get SetTexturesDiggings twice and the other
            // groups once each; a digging in both the tracked-neighbour group and the diagonal
            // group gets one pass from each.
            if (_listOfDiggingsDirectlyUnderBomb.Count > 0)
            {
                for (int i = 0; i < 2; i++)
                {
                    this.SetTexturesDiggings(_listOfDiggingsDirectlyUnderBomb);
                }
            }
            if (_listTrackedObjectsNeighboursDiggingsExcludedUnderBomb.Count > 0)
            {
                this.SetTexturesDiggings(_listTrackedObjectsNeighboursDiggingsExcludedUnderBomb);
            }
            if (_listOfDiggingsDiagonalForBomb.Count > 0)
            {
                this.SetTexturesDiggings(_listOfDiggingsDiagonalForBomb);
            }
            // In Short mode the worker only reports its finish; otherwise it calls
            // OpenEngineFinally.
            if (ModeWorker == WorkerModeEnum.Short)
            {
                NotifyWorkerFinish(_RequireOpeningUpdateMessage, this);
            }
            else
            {
                OpenEngineFinally();
            }
        }
        #endregion
    }
}
