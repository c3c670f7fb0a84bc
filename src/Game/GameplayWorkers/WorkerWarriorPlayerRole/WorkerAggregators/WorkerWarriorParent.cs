/*
 * Holds the Warrior's single power-up workers (KnifeThrow, Swipe, ShieldBash). It does no work
 * itself; the workers queue takes them out by type.
 */
using System.Collections.Generic;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.Game.GameplayWorkers.WorkerWarriorPlayerRole.WorkerWarriorGroup;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.GameplayWorkers.WorkerWarriorPlayerRole.WorkerAggregators
{
    public class WorkerWarriorParent : BaseWorkerCompositor
    {
        public WorkerWarriorParent(ICellSuperVisor cellSuperVisor) : base(cellSuperVisor)
        {
            // Each child gets the same cell supervisor as the parent, and they are added to
            // _WorkerLocalRepository in this order.
            _WorkerLocalRepository.Add(new WorkerKnifeThrow(cellSuperVisor));
            _WorkerLocalRepository.Add(new WorkerSwipe(cellSuperVisor));
            _WorkerLocalRepository.Add(new WorkerShieldBash(cellSuperVisor));
        }

        /// <summary>
        /// These empty overrides mean the parent itself reacts to no point message and does no
        /// pre-update work.
        /// </summary>
        public override void MeetSpecificPoint(string message, Point point)
        {
        }

        protected override void PreUpdateManageWorker(List<Point> trackedPoints)
        {
        }

        protected override bool CheckWorkerValidation()
        {
            // Valid only for the Warrior outside combo mode. WorkerWarriorParentCombo requires
            // combo mode, so at most one of the two validates for a given IsComboMode value.
            if (PlayerRole != PlayerRoleEnum.MainRoleWarrior) return false;
            if (_CellSuperVisor.IsComboMode) return false;
            return true;
        }

        protected override void Manage()
        {
        }
    }
}
