using System.Collections.Generic;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.Shared;
using Point = Assets.Scripts.Shared.Point;

namespace Assets.Scripts.Game.GameplayWorkers.WorkerRangerPlayerRole.WorkerRangerGroup
{
    public class WorkerRangerParent : BaseWorkerCompositor
    {
        public WorkerRangerParent(ICellSuperVisor cellSuperVisor) : base(cellSuperVisor)
        {
            _WorkerLocalRepository.Add(new WorkerExplosiveArrow(cellSuperVisor));
            _WorkerLocalRepository.Add(new WorkerPreciseShot(cellSuperVisor));
            _WorkerLocalRepository.Add(new WorkerVolleyShot(cellSuperVisor));
            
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
