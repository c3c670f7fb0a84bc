/*
 * Ability set for a hero in the action area. After validating the role, it reads one unit spec and
 * hands its values to four abilities: health from current health, armor from EntityArmor, damage
 * through the attack ability's own lookup, and the starting equipment list. Health and armor can
 * be replaced by global hero overrides inside their classes. The set then registers with the
 * mediator so attacks can be routed to and from it. It exposes the management object, its ID, role
 * and area.
 */
using System;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.Configuration.Animations;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Classes.Abilities.Armorable;
using Assets.Scripts.Strategy.Classes.Abilities.Attackable.MainRoles;
using Assets.Scripts.Strategy.Classes.Abilities.Equipmentable;
using Assets.Scripts.Strategy.Classes.Abilities.Healthable.MainRoles;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;
using Assets.Scripts.Strategy.Interfaces.Abilities;

namespace Assets.Scripts.Strategy.Classes.Abilities.Gearable
{
    public class AbilitiesMainRole : IPlayerObjectIdentification, IAbilities
    {
        private readonly IManagementLife _management;
        private readonly PlayerRoleEnum _playerRole;
        private readonly Guid _managementID;
        private GameAreaEnum _gameArea;
        private IHeroInfo _activeHero;

        public AbilitiesMainRole(IManagementLife management, PlayerRoleEnum playerRole, IManagementMediator mediator)
        {
            // Heroes built this way always start in the action area; no member here changes it.
            _gameArea = GameAreaEnum.ActionArea;
            _management = management;
            _playerRole = playerRole;
            Helper.CheckValidMainRoleType(_playerRole);
            _managementID = management.ID;

            var gameUnitStruct = new GameUnitStruct(playerRole);
            // One spec lookup feeds health, armor and equipment; the attack ability performs its
            // own lookup for damage.
            var gameUnitSpecCurrent = mediator.UnitSpecsProvider.GetGameUnitSpec(gameUnitStruct);

            // HealthableMainRole may replace this value with the global hero health override.
            AbilityHealthable = new HealthableMainRole(playerRole, gameUnitSpecCurrent.GetCurrentHealthForUnit());
            // ArmorableMainRole may replace the spec armor with the global hero armor override.
            AbilityArmorable = new ArmorableMainRole(playerRole, gameUnitSpecCurrent.EntityArmor);
            AbilityAttackable = new AttackableMainRole(playerRole, mediator);
            // The management object is passed so later equipment replacements raise change events.
            AbilitiEquipmentable = new EquipmentableMainRole(_management, gameUnitSpecCurrent.Equipments);

            // Registration comes last so the mediator sees all four abilities assigned.
            mediator.RegisterClient(this);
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

        public IManagementLife Management
        {
            get { return _management; }
        }
    }
}
