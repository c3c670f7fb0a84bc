/*
 * Six int settings: soft and hard currency averages per enemy and per task, plus first-pass soft
 * and hard amounts.
 */
namespace Assets.Scripts.Strategy.Interfaces.Abilities
{
    public interface IMoneyForGameLevelCalculatorOptions
    {
        int AverageEnemyMoneySoft { get; }

        int AverageTaskMoneySoft { get; }

        int AverageEnemyMoneyHard { get; }

        int AverageTaskMoneyHard { get; }

        int FirstPassMoneySoft { get; }

        int FirstPassMoneyHard { get; }
    }
}
