/*
 * Groups the three Ranger act workers and forwards each chain to the one matching the current act.
 * PreUpdateManageWorker picks that worker from PlayActUnit, stores the message it listens for,
 * starts it with the tracked points, copies its start point and marks power-up objects.
 * MeetSpecificPoint then removes the marked power-ups with score, subscribes to the chosen
 * worker's end event and hands it the stored message. When that worker ends, the handler
 * unsubscribes and, depending on ModeWorker, either notifies the finish or opens the engine.
 */
using System.Collections.Generic;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.Shared;
using Point = Assets.Scripts.Shared.Point;

namespace Assets.Scripts.Game.GameplayWorkers.WorkerRangerPlayerRole.WorkerRangerGroup
{
    public class WorkerRangerParent : BaseWorkerCompositor
    {
        // The Ranger's worker for this chain's act, and the message it fires on.
        private BaseWorker _actualWorker;
        private string _actualMessage;

        /// <summary>
        /// The three act workers are built with the same supervisor as this compositor.
        /// </summary>
        public WorkerRangerParent(ICellSuperVisor cellSuperVisor) : base(cellSuperVisor)
        {
            _WorkerLocalRepository.Add(new WorkerExplosiveArrow(cellSuperVisor));
            _WorkerLocalRepository.Add(new WorkerPreciseShot(cellSuperVisor));
            _WorkerLocalRepository.Add(new WorkerVolleyShot(cellSuperVisor));
            
        }
        
        public override void MeetSpecificPoint(string message, Point point)
        {
            // When no act worker was chosen, the point goes to the base compositor's handling
            // instead.
            if (!_IsActual)
            {
                base.MeetSpecificPoint(message, point);
                return;
            }
            SetWorkerStatus();
            // the fired power-up leaves the board and scores, as the Warrior's do
            foreach (var powerUp in GetMarkedObjects(o => o.ObjectGroup == ObjectGroupEnum.PowerUps))
            {
                _CellSuperVisor.WorkersManager.ShowScoreAndRemoveSingleObject(_CellSuperVisor.Container[powerUp.CoordinateX, powerUp.CoordinateY]);
            }
            // Subscribed before the call so an end raised inside MeetSpecificPoint still arrives;
            // the handler removes itself, so repeated chains do not stack handlers.
            _actualWorker.WorkerEndEvent += CallBackFinishWorker;
            // The stored message is passed instead of the incoming one, so the child's own message
            // check matches.
            _actualWorker.MeetSpecificPoint(_actualMessage, point);
        }
        
        protected override void PreUpdateManageWorker(List<Point> trackedPoints)
        {
            base.PreUpdateManageWorker(trackedPoints);
            // Reset on every chain, so a worker chosen for an earlier act is never reused.
            _actualWorker = null;
            if (_IsActual)
            {
                switch (_CellSuperVisor.PlayActUnit)
                {
                    case GamePlayActUnit.RangerPreciseShot:
                        _actualWorker = GetWorkerByType<WorkerPreciseShot>();
                        _actualMessage = EventMessages.EventMeetLastTrackedPointAtPreciseShot;
                        break;
                    case GamePlayActUnit.RangerExplosiveArrow:
                        _actualWorker = GetWorkerByType<WorkerExplosiveArrow>();
                        _actualMessage = EventMessages.EventMeetLastTrackedPointAtExplosiveArrow;
                        break;
                    case GamePlayActUnit.RangerVolleyShot:
                        _actualWorker = GetWorkerByType<WorkerVolleyShot>();
                        _actualMessage = EventMessages.EventMeetLastTrackedPointAtVolleyShot;
                        break;
                }
            }
            // Example: PlayActUnit RangerVolleyShot picks WorkerVolleyShot and its volley message;
            // any act outside the three cases leaves _IsActual false and returns here.
            _IsActual = _actualWorker != null;
            if (!_IsActual) return;
            _actualWorker.IndependentStart(trackedPoints);
            // FlashStartPoint is read from the child only after it has been started with the same
            // tracked points.
            FlashStartPoint = _actualWorker.FlashStartPoint;
            SetMarkedObjects(o => o.ObjectGroup == ObjectGroupEnum.PowerUps);
        }

        private void CallBackFinishWorker(object sender, EventArgsGeneric<object> e)
        {
            _actualWorker.WorkerEndEvent -= CallBackFinishWorker;
            // Short mode reports the finish with the stored opening message; every other mode
            // opens the engine.
            if (ModeWorker == WorkerModeEnum.Short)
            {
                NotifyWorkerFinish(_RequireOpeningUpdateMessage, this);
            }
            else
            {
                OpenEngineFinally();
            }
        }
        
        /// <summary>
        /// Valid for the Ranger role outside combo mode when at least one of the three Ranger
        /// power-up features takes part in the game.
        /// </summary>
        protected override bool CheckWorkerValidation()
        {
            if (PlayerRole != PlayerRoleEnum.MainRoleRanger) return false;
            if (_CellSuperVisor.IsComboMode) return false;
            if (_CellSuperVisor.IsGameFeatureParticipate(GameFeatureTypeEnum.IsWithPowerUpExplosiveArrow) ||
                _CellSuperVisor.IsGameFeatureParticipate(GameFeatureTypeEnum.IsWithPowerUpPreciseShot) ||
                   _CellSuperVisor.IsGameFeatureParticipate(GameFeatureTypeEnum.IsWithPowerUpVolleyShot) )
            {
                return true;
            }
            return false;
        }
        
        protected override void Manage()
        {
        }
    }
}
