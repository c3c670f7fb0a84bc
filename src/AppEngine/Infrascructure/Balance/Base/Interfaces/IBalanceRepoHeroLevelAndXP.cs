/*
 * The table of hero levels and the experience each needs.
 */
using System;

namespace Assets.Scripts.AppEngine.Infrascructure.Balance.Base.Interfaces
{
    public interface IBalanceRepoHeroLevelAndXP
    {
        Int32 GetXpToNextLevel(Int32 lvlCurrent);
        Boolean CheckIsLevelUp(Int32 xpInc, Int32 xpCurrent, Int32 lvlCurrent);
        Int32 GetCurrentLevelByXp(Int32 countXp);
    }
}
