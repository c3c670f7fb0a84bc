/*
 * Empty ability behaviours. NoAbilities bundles one no-op attackable, healthable, equipment and
 * armour behaviour each. It reports an empty Guid ID, an Undefined role and area, and null hero
 * and management. Attacking, healing and damaging do nothing, and armour and base health read 0.
 * Reading CurrentHealth throws, so callers must not query health on a fighter built from these.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.Configuration.Animations;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces.Abilities;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.Abilities.NullObjects
{
    public class NoAbilities : IPlayerObjectIdentification, IAbilities
    {
        /// <summary>
        /// The four parts are created once per instance, and the properties always return those
        /// same objects.
        /// </summary>
        public NoAbilities()
        {
            _noAttackable = new NoAbilityAttackable();
            _noHealthable = new NoAbilityHealthable();
            _noEquipmentable = new NoAbilityEquipmentable();
            _noArmorable = new NoAbilityArmorable();
        }

        public IAbilityAttackable AbilityAttackable { get { return _noAttackable; } }
        public IAbilityHealthable AbilityHealthable { get { return _noHealthable; } }
        public IAbilitiEquipmentable AbilitiEquipmentable { get { return _noEquipmentable; } }
        public IAbilityArmorable AbilityArmorable { get { return _noArmorable; } }

        public IHeroInfo ActiveHero { get { return null; } }

        public IManagementLife Management { get { return null; } }

        /// <summary>
        /// Guid.Empty, which ManagementMediator's filter ID match never selects.
        /// </summary>
        public Guid ID { get { return System.Guid.Empty; } }

        public PlayerRoleEnum PlayerRole { get { return PlayerRoleEnum.Undefined; }}

        public GameAreaEnum GameArea { get { return GameAreaEnum.Undefined; } }

        private IAbilityAttackable _noAttackable;
        private IAbilityHealthable _noHealthable;
        private IAbilitiEquipmentable _noEquipmentable;
        private IAbilityArmorable _noArmorable;
    }

    class NoAbilityArmorable : IAbilityArmorable
    {
        public NoAbilityArmorable()
        { }

        public int Armor { get { return 0; } }
    }

    public class NoAbilityAttackable : IAbilityAttackable
    {
        public void Attack(AttackTypeEnum attackType)
        { }

        public PlayerRoleEnum PlayerRole { get { return PlayerRoleEnum.Undefined; }}
        public GameAreaEnum GameArea { get { return GameAreaEnum.Undefined; }}

        public System.Guid ID { get { return System.Guid.Empty; } }

        public int Damage { get { return 0; } }
    }

    public class NoAbilityEquipmentable : IAbilitiEquipmentable
    { 
        public NoAbilityEquipmentable()
        {
        }

        /// <summary>
        /// Auto-property that starts as null; nothing here fills it.
        /// </summary>
        public List<EquipmentIdentifierStruct> EquipmentIdentifiers { get; set; }
    }

    public class NoAbilityHealthable : IAbilityHealthable
    {
        public NoAbilityHealthable()
        {
        }

        public int BaseHealth { get { return 0; } }
        /// <summary>
        /// Throws instead of returning a number, so only BaseHealth can be read.
        /// </summary>
        public int CurrentHealth { get { throw new UnityException("Ask Health No Healthable"); } }

        public void MediatorDecreaseHelth(int amount)
        { }

        public void MediatorIncreaseHelth(int amount)
        { }

        public void SetHealthDynamically(int amount)
        { }
    }
}
