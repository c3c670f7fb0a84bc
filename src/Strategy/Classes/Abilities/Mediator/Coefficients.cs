/*
 * Gives the formula and reward code short static access to balance coefficients: each float
 * property forwards to GameBalanceManager.Instance.GetCoefficientValueByType with the
 * BalanceCoeffTypeEnum member of the same name. Nothing is cached, so every read queries the
 * manager again and a changed balance shows up on the next access. The manager instance has to be
 * available before any property is read.
 */
using Assets.Scripts.AppEngine.Infrascructure.Balance;
using ConstAndHelpers = Assets.Scripts.AppEngine.Infrascructure.Balance.ConstAndHelpers;

namespace Assets.Scripts.Strategy.Classes.Abilities.Mediator
{
    /// <summary>
    /// Класс является врапером для коэффициентов, получаемых из GameBalanceManager.
    /// Назначение класса - упростить вызовы и уменьшить площадь связности с зависимостями.
    /// </summary>
    public static class Coefficients
    {
        public static float KMoves
        {
            get { return GameBalanceManager.Instance.GetCoefficientValueByType( ConstAndHelpers.BalanceCoeffTypeEnum.KMoves); }
        }

        /// <summary>
        /// KRewMin and KRewMax are read as the lower and upper bounds of Random.Range when reward
        /// amounts are scaled.
        /// </summary>
        public static float KRewMin
        {
            get { return GameBalanceManager.Instance.GetCoefficientValueByType(ConstAndHelpers.BalanceCoeffTypeEnum.KRewMin); }   
        }

        public static float KRewMax
        {
            get { return GameBalanceManager.Instance.GetCoefficientValueByType(ConstAndHelpers.BalanceCoeffTypeEnum.KRewMax); }
        }

        public static float KLevels
        {
            get { return GameBalanceManager.Instance.GetCoefficientValueByType(ConstAndHelpers.BalanceCoeffTypeEnum.KLevels); }
            
        }

        /// <summary>
        /// Fraction of an enemy's raw damage that is dealt when the hero's armor matches or exceeds
        /// that damage.
        /// </summary>
        public static float KDmgMin
        {
            get { return GameBalanceManager.Instance.GetCoefficientValueByType(ConstAndHelpers.BalanceCoeffTypeEnum.KDmgMin); }
        }

        public static float KDmgMax
        {
            get { return GameBalanceManager.Instance.GetCoefficientValueByType(ConstAndHelpers.BalanceCoeffTypeEnum.KDmgMax); }   
        }

        public static float KPieces
        {
            get { return GameBalanceManager.Instance.GetCoefficientValueByType(ConstAndHelpers.BalanceCoeffTypeEnum.KPieces); }
        }

        public static float KPowerups
        {
            get { return GameBalanceManager.Instance.GetCoefficientValueByType(ConstAndHelpers.BalanceCoeffTypeEnum.KPowerups);   }
        }
    }
}
