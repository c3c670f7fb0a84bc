/*
 * Aggregates attack, health, equipment and armor ability parts behind read-only getters, and
 * inherits the player identification and unique-ID contracts.
 */
using Assets.Scripts.Interfaces;

namespace Assets.Scripts.Strategy.Interfaces.Abilities
{
    public interface IAbilities:IPlayerObjectIdentification,IUniqueID
    {
        IAbilityAttackable AbilityAttackable { get; }

        IAbilityHealthable AbilityHealthable { get; }

        IAbilitiEquipmentable AbilitiEquipmentable { get; }

        IAbilityArmorable AbilityArmorable { get; }
    }
}
