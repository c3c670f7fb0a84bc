/*
 * The mage's MagicStrike power-up worker, held by WorkerMageParent. Like WorkerFireTrail it only
 * recognises its act so far; the strike itself is not implemented.
 */
using System.Collections.Generic;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.GameplayWorkers.WorkerMagePlayerRole.WorkerMageGroup
{
    /// <summary>
    /// This class is responsible for MagicStrike treatment.
    /// </summary>
    public class WorkerMagicStrike : BaseWorker
    {
        public WorkerMagicStrike(ICellSuperVisor cellSuperVisor)
            : base(cellSuperVisor)
        {
            _PlayHelper = cellSuperVisor.PlayHelper;
            PlayUnit = GamePlayActUnit.MageMagicStrike;
        }

        protected override void Manage()
        {
        }

        protected override void PreUpdateManageWorker(List<Point> trackedPoints)
        {
        }

        protected override bool CheckWorkerValidation()
        {
            if (PlayerRole != PlayerRoleEnum.MainRoleMage) return false;
            if (!_CellSuperVisor.IsComboMode && _CellSuperVisor.PlayActUnit == GamePlayActUnit.MageMagicStrike) return true;
            return false;
        }
    }
}
