/*
 * Read-only Damage value plus an Attack call keyed by AttackTypeEnum.
 */
using Assets.Scripts.Shared;

namespace Assets.Scripts.Strategy.Interfaces.Abilities
{
    public interface IAbilityAttackable
    {
        int Damage { get; }

        void Attack(AttackTypeEnum attackType);
    }
}
