/*
 * Internal damage calculator: one puzzle-enemy health drop taking only a healthable, and two
 * unit-versus-unit drops, where only the hero-on-enemy path takes a FilteringSet.
 */
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;

namespace Assets.Scripts.Strategy.Interfaces.Abilities
{
    interface IAbilitiesCalculator
    {
        void DecreasePuzzleEnemyHealth(IAbilityHealthable healthable);
        
        void DecreasePlayerEnemyHealth(IAbilities targetEnemy, FilteringSet filtering, IAbilities sourceHero);

        void DecreaseHeroHealth(IAbilities targetHero, IAbilities sourceEnemy);
    }
}
