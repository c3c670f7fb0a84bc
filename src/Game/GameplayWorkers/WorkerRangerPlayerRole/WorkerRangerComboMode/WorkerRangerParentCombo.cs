/*
 * Aggregator for the Ranger's combo workers. No Ranger combo worker exists yet, so it holds none
 * and does no work itself.
 */
using System.Collections.Generic;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.GameplayWorkers.WorkerRangerPlayerRole.WorkerRangerComboMode
{
    public class WorkerRangerParentCombo : BaseWorkerCompositor
    {
        public WorkerRangerParentCombo(ICellSuperVisor cellSuperVisor) : base(cellSuperVisor)
        {
        }

        public override void MeetSpecificPoint(string message, Point point)
        {
        }

        protected override void PreUpdateManageWorker(List<Point> trackedPoints)
        {
        }

        protected override bool CheckWorkerValidation()
        {
            if (PlayerRole != PlayerRoleEnum.MainRoleRanger) return false;
            if (!_CellSuperVisor.IsComboMode) return false;
            return true;
        }

        protected override void Manage()
        {
        }
    }
}
