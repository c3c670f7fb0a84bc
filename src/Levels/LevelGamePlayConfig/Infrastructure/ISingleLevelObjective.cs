/*
 * One objective of a given primary type; Condition is typed as object, so callers cast it
 * according to PrimaryObjectiveType.
 */
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure
{
    public interface ISingleLevelObjective<T, U> : ILevelObjective<T, U>
        where T : PuzzleGameObject
        where U : Assets.Scripts.Animation.PlayerObjects.ActionAreaGameObject
    {
        LevelPrimaryObjectiveEnum PrimaryObjectiveType { get; }
        object Condition { get; }
    }
}
