/*
 * Computes experience earned in a level. Each enemy kill draws a randomized amount that is
 * recorded, and the level total adds a randomized task reward and scales by the win and kept-move
 * factors. The first total is cached, and every later call returns it unchanged.
 */
using System.Collections.Generic;
using Assets.Scripts.Levels;
using Assets.Scripts.Strategy.Interfaces.Abilities;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.Abilities.Mediator
{
    public class ExpForGameLevelCalculator : IExpForGameLevelCalculator
    {
        /// <summary>
        /// Null until the first total is computed; afterwards it short-circuits
        /// GetExpOnLevelFinished.
        /// </summary>
        private int? _result;
        public readonly IEnemyExpCalculatorOptions Options;
        private readonly List<int> _expForKilledEnemies= new List<int>();

        public ExpForGameLevelCalculator(IEnemyExpCalculatorOptions options)
        {
            Options = options;
        }

        private int EnemyExp(float averageHeroLevel)
        {
            // Average enemy exp times a random factor between KRewMin and KRewMax, times KLevels
            // raised to the main level index minus the average hero level; the product is
            // truncated to int.
            return (int)(Options.AverageEnemyExp * (Random.Range(Coefficients.KRewMin, Coefficients.KRewMax))
                    * (Mathf.Pow(Coefficients.KLevels, GameData.LevelNumber.MainLevelIndex - averageHeroLevel)));
        }

        /// <summary>
        /// The same formula as EnemyExp, using the average task exp instead.
        /// </summary>
        private int TaskExp(float averageHeroLevel)
        {
            return (int)(Options.AverageTaskExp * (Random.Range(Coefficients.KRewMin, Coefficients.KRewMax))
                * (Mathf.Pow(Coefficients.KLevels, GameData.LevelNumber.MainLevelIndex - averageHeroLevel)));
        }


        public int EnemyWasKilled(float averageHeroLevel)
        {
            // Each call records its amount, so the level total counts it.
            var exp = EnemyExp(averageHeroLevel);
            _expForKilledEnemies.Add(exp);
            return exp;
        }

        public int GetExpOnLevelFinished(LevelResultsForExpCalcStruct data)
        {
            // Later calls ignore the new data and return the first total.
            if (_result != null)
                return _result.Value;

            // If fewer kills were recorded than the results report, the missing ones get freshly
            // drawn amounts, e.g. 3 recorded and 5 reported adds 2.
            while (_expForKilledEnemies.Count < data.EnemyRoleUnitsKilled)
                EnemyWasKilled(data.AveargeHeroLevel);

            var sum = 0;
            foreach (var item in _expForKilledEnemies)
                sum += item;

            // Winning doubles the coefficient, which switches on the kept-moves bonus below.
            var winCoeff = data.PlayerHasWon ? 2 : 1;

            // Lost: exponent 0 and factor 0.5, so sum 100 plus task 50 gives 75. Won: the factor
            // is 1 and the total is 150 times KMoves raised to KeptMoves.
            _result = (int)((sum + TaskExp(data.AveargeHeroLevel)) * Mathf.Pow(Coefficients.KMoves, data.KeptMoves * (winCoeff - 1)) * (winCoeff / 2f));
            return _result.Value;
        }
    }
}
