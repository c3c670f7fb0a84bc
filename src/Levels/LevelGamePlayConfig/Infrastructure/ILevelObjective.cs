/*
 * Base objective contract: it holds a settable Scorer and reports whether the objective is met.
 */
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Interfaces;

namespace Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure
{
    public interface ILevelObjective<T, U>
        where T : PuzzleGameObject
        where U : Assets.Scripts.Animation.PlayerObjects.ActionAreaGameObject
    {
        bool IsObjectiveAchieved();
        IScorer<T, U> Scorer { get; set; }
    }
}
