/*
 * Accumulates level statistics as play events happen. Each Increase method records one kind of
 * event, such as enemy kills, droppings, diggings or prison releases, and the totals are exposed
 * read-only through Aggregator. Objective types are registered with AddObjectiveType and their
 * criteria read through GetObjectiveCriterium, while GetRestrictionStats maps a restriction to its
 * current statistics.
 */
using System.Collections.Generic;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Interfaces
{
    public interface IScorer<T, U>
        where T : PuzzleGameObject
        where U : ActionAreaGameObject
        {
        void IncreaseTotalScoreExternally(int addedScore);
        void IncreaseTotalTrackerActs();
        void IncreaseIndividualScore(IEnumerable<T> listOfTrackedObjects);
        void IncreaseDroppingByType(ObjectTypeEnum objectType,
            BackgroundTextureEnum backgroundTexture,
            ColorEnum color);
        void IncreaseEnemiesDestructions(PlayerRoleEnum enemyActiveRole);
        void IncreaseFillPocketsByType(ColorEnum color, int amount);
        void IncreaseFreeFromPrison(BackgroundTextureEnum backgroundTexture);
        void IncreaseOpenDoor();
        void IncreaseDropping(ObjectTypeEnum objectType);
        void IncreaseDigging(int amountOfRows);
        void IncreaseThreePartsBreakable();
        void IncreaseSlime();
        IScorerAggregator Aggregator { get; }
        object GetObjectiveCriterium(LevelPrimaryObjectiveEnum primaryObjectiveType);
        LevelObjectiveLimitation GetRestrictionStats(LevelObjectiveLimitation restriction);
        void AddObjectiveType(LevelPrimaryObjectiveEnum primaryObjectiveType);
        void RefreshTrackerActsAmountLabel();
        /// <summary>
        /// Receives the power-up type together with the list of objects chosen for destruction by
        /// that power-up.
        /// </summary>
        void IncreaseBoostBonuses(ObjectTypeEnum powerUpType, List<PuzzleGameObject> candidatesToDestructionByPowerUp);
    }//interface IScorer
}//namespace
