/*
 * Groups a level's objectives. AddObjective collects single objectives, one of which is exposed as
 * PrimaryObjective. Both checks take isWithNotification, so callers can test without notifying.
 * IsRestrictionsValidYet reports the failure kind through its out parameter, and
 * LevelObjectivesAchieved is the event for an achieved pack.
 */
using System;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure
{
    public interface ILevelObjectivePack<T, U> : ILevelObjective<T, U>
        where T : PuzzleGameObject
        where U : Assets.Scripts.Animation.PlayerObjects.ActionAreaGameObject
    {
        event EventHandler<EventArgsGeneric<Object>> LevelObjectivesAchieved;
        bool IsPackObjectivesAchieved(bool isWithNotification);
        bool IsRestrictionsValidYet(bool isWithNotification, out LevelFailTypeEnum levelFailType);
        ISingleLevelObjective<T, U> PrimaryObjective { get; }
        String MainObjectiveDescription { get; }
        bool IsWin { get; }
        LevelObjectiveLimitation Restriction { get; }
        void AddObjective(ISingleLevelObjective<T,U> levelObjective);
    }
}
