/*
 * Exposes a single read-only integer Armor value for an ability holder.
 */
namespace Assets.Scripts.Strategy.Interfaces.Abilities
{
    public interface IAbilityArmorable
    {
        int Armor { get; }
    }
}
