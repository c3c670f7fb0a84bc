/*
 * Works out the currency a level pays out. The first-pass award is fixed in the constructor, each
 * EnemyWasKilled call draws and stores soft and hard enemy money, and GetAwardOnLevelFinished adds
 * task money to the stored amounts and scales the sum by the win result and kept moves. The stored
 * enemy list and the finished award are shared state. The award is cached on its first
 * computation, so kills recorded after that call no longer change it.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.AppEngine.Infrascructure.Balance;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using static Assets.Scripts.Levels.GameData;
using Assets.Scripts.Levels.Progress;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces.Abilities;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.Abilities.Mediator
{
    public class MoneyForGameLevelCalculator : IMoneyForGameLevelCalculator
    {
        #region Options

        public readonly IMoneyForGameLevelCalculatorOptions Options;

        #endregion

        #region Results

        private IItemPrice[] _result;
        private readonly List<IItemPrice> _moneyForKilledEnemies = new List<IItemPrice>();
        private IItemPrice[] awardForTheFirstPass;
        #endregion


        #region Ctor
        public MoneyForGameLevelCalculator(IMoneyForGameLevelCalculatorOptions options)
        {
            Options = options;
            // Runs while the field is still null, so the first-pass award is computed here and
            // later calls return this array.
            awardForTheFirstPass = GetAwardForTheFirstPass();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each currency gets its own random draw between KRewMin and KRewMax and is scaled by
        /// KLevels to the power of level index minus average hero level, then truncated. For
        /// example, average 100, draw 1.0, KLevels 1.1, index 5 and hero level 3 give 100 × 1.21 =
        /// 121.
        /// </summary>
        private IItemPrice[] EnemyMoney(float averageHeroLevel)
        {
            return new IItemPrice[2]
            {
                new ItemPrice(
                    (int) (Options.AverageEnemyMoneySoft*Random.Range(Coefficients.KRewMin, Coefficients.KRewMax)*Mathf.Pow(Coefficients.KLevels, LevelNumber.MainLevelIndex - averageHeroLevel)),
                    CurrencyTypeEnum.Soft),
                new ItemPrice(
                    (int) (Options.AverageEnemyMoneyHard*Random.Range(Coefficients.KRewMin, Coefficients.KRewMax)*Mathf.Pow(Coefficients.KLevels, LevelNumber.MainLevelIndex - averageHeroLevel)),
                    CurrencyTypeEnum.Hard
                )
            };
        }

        /// <summary>
        /// Same scaling as EnemyMoney, applied to the average task amounts.
        /// </summary>
        private IItemPrice[] TaskMoney(float averageHeroLevel)
        {
            return new IItemPrice[2]
            {
                new ItemPrice(
                    (int) (Options.AverageTaskMoneySoft*Random.Range(Coefficients.KRewMin, Coefficients.KRewMax)*Mathf.Pow(Coefficients.KLevels, LevelNumber.MainLevelIndex - averageHeroLevel)),
                    CurrencyTypeEnum.Soft),
                new ItemPrice(
                    (int) (Options.AverageTaskMoneyHard*Random.Range(Coefficients.KRewMin, Coefficients.KRewMax)*Mathf.Pow(Coefficients.KLevels, LevelNumber.MainLevelIndex - averageHeroLevel)),
                    CurrencyTypeEnum.Hard
                )
            };
        }

        public IItemPrice[] GetAwardForTheFirstPass()
        {
            if (awardForTheFirstPass != null)                           //if awardForTheFirstPass was calculated don't calculate it again
            {
                return awardForTheFirstPass;
            }

            // A null result is returned only when a first-pass amount is set and the level is
            // already finished; because the field stays null, the check is repeated on every later
            // call.
            if (Options.FirstPassMoneySoft > 0 || Options.FirstPassMoneyHard > 0)
            {
                if (LevelsProgressStorage.Instance.LevelsProgress[LevelNumber.LevelIndex].IsFinished)
                {
                    awardForTheFirstPass = null;
                    return awardForTheFirstPass;                         // return null if level is finished already
                }
            }
            // Reached when both amounts are zero or the level is unfinished; a finished level then
            // still yields two zero entries.
            awardForTheFirstPass = new IItemPrice[2];
            awardForTheFirstPass[0] = new ItemPrice(LevelsProgressStorage.Instance.LevelsProgress[LevelNumber.LevelIndex].IsFinished ? 0 : Options.FirstPassMoneySoft, CurrencyTypeEnum.Soft);
            awardForTheFirstPass[awardForTheFirstPass.Length-1] = new ItemPrice(LevelsProgressStorage.Instance.LevelsProgress[LevelNumber.LevelIndex].IsFinished ? 0 : Options.FirstPassMoneyHard, CurrencyTypeEnum.Hard);

            return awardForTheFirstPass;
        }

        /// <summary>
        /// Appends one soft and one hard entry per kill, so the soft entries count the recorded
        /// kills.
        /// </summary>
        public IItemPrice[] EnemyWasKilled(float averageHeroLevel)
        {
            var enemyMoney = EnemyMoney(averageHeroLevel);
            foreach (var money in enemyMoney)
            {
                _moneyForKilledEnemies.Add(money);
            }
            return enemyMoney;
        }

        public IItemPrice[] GetAwardOnLevelFinished(LevelResultsForAwardCalculationsStruct data)
        {
            // Если уже считали значение, то возвращаем его из памяти
            if (_result != null)
            {
                return _result;
            }

            // Если не произошло обработки удаленных пользователями врагов, то мы принудительно вызываем 
            // метод для обработки
            // если метод вызывался ранее, то условие не сработывает
            while (_moneyForKilledEnemies.Count(m => m.Currency == CurrencyTypeEnum.Soft) < data.EnemyRoleUnitsKilled)
            {
                // Tops up the list with fresh draws until the soft entries reach
                // EnemyRoleUnitsKilled; extra recorded kills are kept, not trimmed.
                EnemyWasKilled(data.AveargeHeroLevel);
            }

            var soft = 0f;
            var hard = 0f;

            foreach (IItemPrice itemPrice in _moneyForKilledEnemies)
            {
                if (itemPrice.Currency == CurrencyTypeEnum.Soft)
                {
                    soft += itemPrice.Value;
                }
                else
                {
                    hard += itemPrice.Value;
                }
            }

            // A win gives the factor KMoves^KeptMoves × 1, and a loss gives KMoves^0 × 0.5. For
            // example, soft 200 plus task 50 with KMoves 1.05 and 2 kept moves pays 275 on a win
            // and 125 on a loss.
            int winKoeff = data.PlayerHasWon ? 2 : 1;

            // Each line calls TaskMoney anew, so the soft and hard task amounts come from separate
            // draws.
            var result = new List<IItemPrice> {
                new ItemPrice((int) ((soft + TaskMoney(data.AveargeHeroLevel)[0].Value) * Mathf.Pow(Coefficients.KMoves, data.KeptMoves * (winKoeff - 1)) * (winKoeff / 2f)), CurrencyTypeEnum.Soft),
                new ItemPrice((int) ((hard + TaskMoney(data.AveargeHeroLevel)[1].Value) * Mathf.Pow(Coefficients.KMoves, data.KeptMoves * (winKoeff - 1)) * (winKoeff / 2f)), CurrencyTypeEnum.Hard)
            };

            // Если записали значение, то больше не вычисляем его
            _result = result.ToArray();

            return _result;
        }

        #endregion
    }
}
