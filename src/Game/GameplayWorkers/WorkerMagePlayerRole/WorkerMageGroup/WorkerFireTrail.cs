/*
 * Takes part only for the Mage role, outside combo mode, while the supervisor's current act unit
 * is MageFireTrail; its management and pre-update steps do nothing.
 */
using System.Collections.Generic;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.GameplayWorkers.WorkerMagePlayerRole.WorkerMageGroup
{
    /// <summary>
    /// This class is responsible for FireTrail treatment.
    /// </summary>
    public class WorkerFireTrail : BaseWorker
    {
        public WorkerFireTrail(ICellSuperVisor cellSuperVisor) 
            : base(cellSuperVisor)
        {
            _PlayHelper = cellSuperVisor.PlayHelper;
        }

        protected override void Manage()
        {
        }

        protected override void PreUpdateManageWorker(List<Point> trackedPoints)
        {
        }

        protected override bool CheckWorkerValidation()
        {
            // The role is checked first; after that, the combo flag and the act unit must both
            // match.
            if (PlayerRole != PlayerRoleEnum.MainRoleMage) return false;
            if (!_CellSuperVisor.IsComboMode && _CellSuperVisor.PlayActUnit == GamePlayActUnit.MageFireTrail) return true;
            return false;
        }
    }
}
