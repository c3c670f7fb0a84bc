/*
 * Base for power-up workers. Subclasses collect the cells a power-up will destroy, and
 * IncreaseScoreByPowerUp turns them into game objects and credits the scorer's boost bonuses for
 * that power-up type.
 */
using System.Collections.Generic;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.GameplayWorkers.BaseClasses
{
    public abstract class BasePowerUpWorker : BaseWorker
    {
        /// <summary>
        /// Filled by subclasses; read by IncreaseScoreByPowerUp.
        /// </summary>
        protected List<Point> _candidatesToDestructionByPowerUp;

        protected BasePowerUpWorker(ICellSuperVisor cellSuperVisor)
            : base(cellSuperVisor)
        {
            _candidatesToDestructionByPowerUp = new List<Point>();
        }

        protected void IncreaseScoreByPowerUp(ObjectTypeEnum powerUpType)
        {
            var objectsToDestroy = _PlayHelper.GetGameObjectsByPoints(_candidatesToDestructionByPowerUp);
            _CellSuperVisor.Scorer.IncreaseBoostBonuses(powerUpType, objectsToDestroy);
        }
    }
}
