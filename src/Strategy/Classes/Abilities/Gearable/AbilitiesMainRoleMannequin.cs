/*
 * Ability set for the hero shown in the mannequin area. Only equipment is a working ability,
 * mirrored from the current hero in the repository; health, attack and armor are null objects.
 * Unlike the other ability sets, it takes no mediator and does not register with one.
 */
using System;
using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.Configuration.Animations;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Classes.Abilities.Equipmentable;
using Assets.Scripts.Strategy.Classes.Abilities.NullObjects;
using Assets.Scripts.Strategy.Interfaces.Abilities;

namespace Assets.Scripts.Strategy.Classes.Abilities.Gearable
{
    class AbilitiesMainRoleMannequin : IPlayerObjectIdentification, IAbilities
    {
        private readonly IManagementLife _management;
        private readonly PlayerRoleEnum _playerRole;
		private GameAreaEnum _gameArea;
		private readonly Guid _managementID;

        public AbilitiesMainRoleMannequin(IManagementLife management, PlayerRoleEnum playerRole)
        {
            // Fixed to the mannequin area, which sets this apart from the action-area sets.
            _gameArea = GameAreaEnum.MannequinArea;
            _management = management;
            _playerRole = playerRole;
            Helper.CheckValidMainRoleType(_playerRole);
            // ID is copied from the management object at construction.
            _managementID = management.ID;

            AbilityHealthable = new NoAbilityHealthable();
            AbilityAttackable = new NoAbilityAttackable();
            // Reads the repository's current hero right away, so one must exist before this
            // constructor runs.
            AbilitiEquipmentable = new EquipmentableMainRoleMannequin(_management);
            AbilityArmorable = new NoAbilityArmorable();
        }

        public IAbilityAttackable AbilityAttackable { get; private set; }
        public IAbilityHealthable AbilityHealthable { get; private set; }
        public IAbilitiEquipmentable AbilitiEquipmentable { get; private set; }
        public IAbilityArmorable AbilityArmorable { get; private set; }

        public PlayerRoleEnum PlayerRole
        {
            get { return _playerRole; }
        }

        public GameAreaEnum GameArea
        {
            get { return _gameArea; }
        }

        public Guid ID
        {
            get { return _managementID; }
        }
    }
}
