/*
 * Armor value for a main role: the value from the unit spec, unless the global level options force
 * a hero armor override.
 */
using Assets.Scripts.Levels;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces.Abilities;

namespace Assets.Scripts.Strategy.Classes.Abilities.Armorable
{
    public class ArmorableMainRole : IAbilityArmorable
    {
        private readonly int _armor;

        public ArmorableMainRole(PlayerRoleEnum playerRole, int armor)
        {
            if (GameData.Instance.GlobalLevelOptions.OverrideHeroArmor)
                _armor = GameData.Instance.GlobalLevelOptions.HeroArmor;
            else
                _armor = armor;

            // The role is only validated, not stored, and validation runs after the armor has
            // already been chosen.
            Helper.CheckValidMainRoleType(playerRole);
        }

        public int Armor
        {
            get { return _armor; }
        }
    }
}
