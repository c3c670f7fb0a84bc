/*
 * Turns ability stats and balance coefficients into damage values, with one formula for an enemy
 * hitting a hero and one for a hero hitting enemies.
 */
using Assets.Scripts.Strategy.Interfaces.Abilities;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.Abilities.Mediator
{
    public static class Formulas
    {
        /// <summary>
        /// Armor is subtracted from the enemy's damage; when armor is at least the damage, a
        /// KDmgMin share of the raw damage is used instead. For example, damage 10 and armor 4 give
        /// 6, while armor 12 gives 10 × KDmgMin.
        /// </summary>
        public static float GetBalancedEnemyDamaged(IAbilities targetHeroAbilities, IAbilities sourceEnemyAbilities)
        {
            var actDmg = sourceEnemyAbilities.AbilityAttackable.Damage;
            var redDmg = targetHeroAbilities.AbilityArmorable.Armor;
            float result;
            var difference = actDmg - redDmg;
            if (difference <= 0)
            {
                result = actDmg * Coefficients.KDmgMin;
            }
            else
            {
                result = difference;
            }

            return result;
        }

        /// <summary>
        /// Damage is multiplied by KPieces raised to AmountInTrack and by the power-up factor; with
        /// KPieces 1.1 and AmountInTrack 2, damage 10 becomes 12.1 times that factor.
        /// </summary>
        public static float GetBalancedHeroDamaged(FilteringSet filtering, IAbilities sourceHeroAbilities, bool applyRandomFactor = false)
        {
            float k = Mathf.Pow(Coefficients.KPieces, filtering.AmountInTrack);
            float kP = GetDamageFromPowerUps(filtering.PowerUpsInTrack);
            int actDmg = sourceHeroAbilities.AbilityAttackable.Damage; 
            
            float result = actDmg * k * (kP);
            return result;
        }

        /// <summary>
        /// The three match counts are summed into one exponent of KPowerups, so zero power-ups give
        /// a factor of 1.
        /// </summary>
        private static float GetDamageFromPowerUps(PowerUpsInTrack powerUpsInTrack)
        {
            return Mathf.Pow(Coefficients.KPowerups, powerUpsInTrack.Match5 + powerUpsInTrack.Match6 + powerUpsInTrack.Match7);
        }
    }
}
