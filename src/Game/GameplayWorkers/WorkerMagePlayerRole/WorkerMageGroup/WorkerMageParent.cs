/*
 * Groups mage-role workers under one compositor: the constructor registers a magic strike worker,
 * validation gates the group on the player's role, combo mode and power-up features, and the
 * per-update hooks do nothing.
 */
using System.Collections.Generic;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.GameplayWorkers.WorkerMagePlayerRole.WorkerMageGroup
{
    public class WorkerMageParent : BaseWorkerCompositor
    {
        #region Constructor

        public WorkerMageParent(ICellSuperVisor cellSuperVisor)
            : base(cellSuperVisor)
        {
            // The child worker gets the same supervisor that was passed to this compositor.
            _WorkerLocalRepository.Add(new WorkerMagicStrike(cellSuperVisor));
        }

        #endregion

        #region Private

        protected override void Manage()
        {
        }

        protected override void PreUpdateManageWorker(List<Point> trackedPoints)
        {

        }

        protected override bool CheckWorkerValidation()
        {
            // This returns true only for the main mage outside combo mode when the magic strike,
            // fire trail or vanish feature takes part; any other case falls through to false.
            if (PlayerRole == PlayerRoleEnum.MainRoleMage)
                if (!_CellSuperVisor.IsComboMode)
                    if (_CellSuperVisor.IsGameFeatureParticipate(GameFeatureTypeEnum.IsWithPowerUpMagicStrike) || _CellSuperVisor.IsGameFeatureParticipate(GameFeatureTypeEnum.IsWithPowerUpFireTrail) || _CellSuperVisor.IsGameFeatureParticipate(GameFeatureTypeEnum.IsWithPowerUpVanish)) return true;

            return false;
        }

        #endregion
    }
}
