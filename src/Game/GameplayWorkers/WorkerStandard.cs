/*
 * The worker of a plain chain of runes (GamePlayActUnit.Standard): the runes are removed by the
 * WorkersManager, so it has nothing of its own to do and just ends.
 */
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.GameplayWorkers
{
    public class WorkerStandard : BaseWorker
    {
        public WorkerStandard(ICellSuperVisor cellSuperVisor) : base(cellSuperVisor)
        {
            PlayUnit = GamePlayActUnit.Standard;
        }

        protected override bool CheckWorkerValidation()
        {
            return _CellSuperVisor.PlayActUnit == GamePlayActUnit.Standard;
        }

        protected override void Manage()
        {
            OutOfPlayUnit();
        }
    }
}
