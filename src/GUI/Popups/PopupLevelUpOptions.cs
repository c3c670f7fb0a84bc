/*
 * Carries a hero's name, role, equipment and before/after values for level, experience, damage,
 * armor and health, so a level-up popup can show each change.
 */
using System.Collections.Generic;
using Assets.Scripts.Shared;

namespace Assets.Scripts.GUI.Popups
{
    public class PopupLevelUpOptions
    {
        public string HeroName;
        public PlayerRoleEnum HeroRole;
        public List<EquipmentIdentifierStruct> EquipmentIdentifiers;
        public int OldHeroLevel;
        public int NewHeroLevel;
        public int OldHeroExp;
        public int NewHeroExp;
        public int OldDamage;
        public int NewDamage;
        public int OldArmor;
        public int NewArmor;
        public int OldHealth;
        public int NewHealth;
    }
}
