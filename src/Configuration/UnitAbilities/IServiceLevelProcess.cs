/*
 * Describes the per-level service: it changes hero health and moves, reports win, finish and
 * destruction states, and gives experience, stars, score and awards when the level ends.
 */
using System.Collections.Generic;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GUI.Popups;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Configuration.UnitAbilities
{
    public interface IServiceLevelProcess
    {
        void IncreaseHeroHealth(int value);
        void IncreaseMoves(int steps);
        bool HasWon { get; }
        void DestructHero();

        int GetExpOnLevelFinished();
        int GetStars();
        int GetScore();
        /// <summary>
        /// Awards come in two overloads: the whole IItemPrice array, or one amount for a given
        /// CurrencyTypeEnum. The first-pass award below uses the same pair.
        /// </summary>
        IItemPrice[] GetAwardOnLevelFinished();
        int GetAwardOnLevelFinished(CurrencyTypeEnum currency);
        void RefreshDamageMainRoleLabel(List<PuzzleGameObject> puzzlesInTrack);
        bool IsEnemyAtDestruction { get; }
        bool IsMainRoleAtDestruction { get; }
        IItemPrice[] GetAwardForTheFirstPass();
        int GetAwardForTheFirstPass(CurrencyTypeEnum currency);
        GameResultOptions GameResultOptions { get; }
        PopupLevelUpOptions ActivePopupLevelUpOnOptions { get; set; }
        bool GameIsFinished { get; }
        void ApplyLevelRewards(bool forceQuit);
    }
}
