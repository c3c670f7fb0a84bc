using Assets.Scripts.AppEngine.Infrascructure.Entity;

namespace Assets.Scripts.Strategy.Interfaces.Abilities
{
    /// <summary>
    /// Интерфейс для подсчетов денег за игровые уровни
    /// </summary>
    public interface IMoneyForGameLevelCalculator
    {
        IItemPrice[] EnemyWasKilled(float averageHeroLevel);

        IItemPrice[] GetAwardOnLevelFinished(LevelResultsForAwardCalculationsStruct data);

        IItemPrice[] GetAwardForTheFirstPass();
    }
}
