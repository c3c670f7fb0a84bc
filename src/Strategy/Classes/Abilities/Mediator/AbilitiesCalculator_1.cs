/*
 * Applies damage rules to health abilities: puzzle enemies lose a flat point per hit, while
 * player-side enemies and heroes lose an amount balanced by Formulas from the abilities involved,
 * rounded to a whole number.
 */
using Assets.Scripts.Strategy.Interfaces.Abilities;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.Abilities.Mediator
{
    public class AbilitiesCalculator_1 : IAbilitiesCalculator
    {
        public void DecreasePuzzleEnemyHealth(IAbilityHealthable healthable)
        {
            // One point per call, regardless of what struck.
            healthable.MediatorDecreaseHelth(1);
        }

        public void DecreasePlayerEnemyHealth(IAbilities targetAbilities, FilteringSet filtering, IAbilities sourceHeroAbilities)
        {

			// The damage depends on the filtering set and the attacking hero's abilities.
			float damage = Formulas.GetBalancedHeroDamaged(filtering, sourceHeroAbilities, true);

            var healthable = targetAbilities.AbilityHealthable;
            // Rounded to the nearest integer, e.g. 3.6 becomes 4.
            healthable.MediatorDecreaseHelth(Mathf.RoundToInt(damage));
        }

        public void DecreaseHeroHealth(IAbilities targetHeroAbilities, IAbilities sourceEnemyAbilities)
        {

			// Damage comes from both the target hero's and the attacking enemy's abilities.
			float damage =Formulas.GetBalancedEnemyDamaged(targetHeroAbilities, sourceEnemyAbilities);
            var healthable = targetHeroAbilities.AbilityHealthable;
            healthable.MediatorDecreaseHelth(Mathf.RoundToInt(damage));
        }
    }
}
