/*
 * Experience math: per kill from average hero level, per finished level from results.
 */
namespace Assets.Scripts.Strategy.Interfaces.Abilities
{
    public interface IExpForGameLevelCalculator
    {
        int EnemyWasKilled(float averageHeroLevel);

        int GetExpOnLevelFinished(LevelResultsForExpCalcStruct data);
    }
}
