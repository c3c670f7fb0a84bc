/*
 * Resolves a unit type description into its stats spec.
 */
using Assets.Scripts.Shared;

namespace Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure
{
    public interface IGameUnitSpecsProvider
    {
        IGameUnitSpec GetGameUnitSpec(GameUnitStruct unitType);
    }
}
