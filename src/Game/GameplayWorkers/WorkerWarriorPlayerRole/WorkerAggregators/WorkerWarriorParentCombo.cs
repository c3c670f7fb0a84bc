/*
 * Holds the Warrior's combo workers (DoubleThrow, SwordThrow, KnifeBash, SwordBash, WildSwing,
 * DoubleBash). It does no work itself; the workers queue takes them out by type.
 */
using System.Collections.Generic;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.Game.GameplayWorkers.WorkerWarriorPlayerRole.WorkerWarriorComboMode;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.GameplayWorkers.WorkerWarriorPlayerRole.WorkerAggregators
{
    /// <summary>
    /// Built the same way as WorkerWarriorParent; only the children and the combo-mode check
    /// differ.
    /// </summary>
    public class WorkerWarriorParentCombo : BaseWorkerCompositor
    {
        public WorkerWarriorParentCombo(ICellSuperVisor cellSuperVisor) : base(cellSuperVisor)
        {
            // All six combo children share the parent's cell supervisor and are added to
            // _WorkerLocalRepository in this order.
            _WorkerLocalRepository.Add(new WorkerDoubleThrow(cellSuperVisor));
            _WorkerLocalRepository.Add(new WorkerSwordThrow(cellSuperVisor));
            _WorkerLocalRepository.Add(new WorkerKnifeBash(cellSuperVisor));
            _WorkerLocalRepository.Add(new WorkerSwordBash(cellSuperVisor));
            _WorkerLocalRepository.Add(new WorkerWildSwing(cellSuperVisor));
            _WorkerLocalRepository.Add(new WorkerDoubleBash(cellSuperVisor));
        }

        /// <summary>
        /// These empty overrides mean point messages and pre-update calls stop at this parent and
        /// are not forwarded by it.
        /// </summary>
        public override void MeetSpecificPoint(string message, Point point)
        {
        }

        protected override void PreUpdateManageWorker(List<Point> trackedPoints)
        {
        }

        protected override bool CheckWorkerValidation()
        {
            // Valid only for the Warrior in combo mode, the complement of WorkerWarriorParent's
            // combo check. WorkerRangerParentCombo applies the same combo check for the Ranger.
            if (PlayerRole != PlayerRoleEnum.MainRoleWarrior) return false;
            if (!_CellSuperVisor.IsComboMode) return false;
            return true;
        }

        protected override void Manage()
        {
        }
    }
}
