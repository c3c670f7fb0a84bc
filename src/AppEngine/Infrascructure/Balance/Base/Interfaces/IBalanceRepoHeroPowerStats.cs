/*
 * The table of hero power stats by role and level.
 */
using System;
using Assets.Scripts.Shared;

namespace Assets.Scripts.AppEngine.Infrascructure.Balance.Base.Interfaces
{
    public interface IBalanceRepoHeroPowerStats
    {
        StructGamePowerStats GetStatsByRoleAndLevel(PlayerRoleEnum role, Int32 level);

        /// <summary>
        /// What the stats gain from the given level to the next.
        /// </summary>
        StructGamePowerStats GetIncLevelStatsByRole(PlayerRoleEnum role, Int32 numberLevelCurrent);
    }
}
