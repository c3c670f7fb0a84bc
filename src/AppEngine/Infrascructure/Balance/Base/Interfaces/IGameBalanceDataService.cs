/*
 * The game balance: hero experience and levels, hero power stats by role and level, and gameplay
 * coefficients. It also loads the balance tables and checks them against the server.
 */
using System;
using Assets.Scripts.AppEngine.Infrascructure.Balance.ConstAndHelpers;
using Assets.Scripts.GUI.Popups;
using Assets.Scripts.Shared;

namespace Assets.Scripts.AppEngine.Infrascructure.Balance.Base.Interfaces
{
    public interface IGameBalanceDataService
    {
        void MakeAllCheckRequestToServer();
        void LoadAllFromClient();

        /// <summary>
        /// Adds experience to the current hero; true if it reaches a new level.
        /// </summary>
        bool IncHeroExpAndCheckLevelUp(Int32 incExp, Boolean noLevelUpPopup);
        bool IncHeroExpAndCheckLevelUp(Int32 incExp, Boolean noLevelUpPopup, PopupLevelUpOptions popupLevelUpOptions);

        Int32 GetExpCountToNextLevel(Int32 numberLevelCurrent);
        Int32 GetHeroLevelByXp(Int32 countXp);
        float GetCoefficientValueByType(BalanceCoeffTypeEnum type);
        StructGamePowerStats GetHeroDefaultStats(Int32 lvl, PlayerRoleEnum role);
        StructGamePowerStats GetLevelIncStatsByRoleAndLevel(PlayerRoleEnum role, Int32 numberHeroLevel);
    }
}
