/*
 * Ability set for a regular enemy in the action area: the role is validated, the unit spec for the
 * role supplies starting health, and the attack ability reads its own damage from the same spec
 * source. Equipment and armor are null-object placeholders. Once every ability is assigned, the
 * set registers itself with the mediator. It exposes the management object, its ID, role and area
 * for identification.
 */
using System;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.Configuration.Animations;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Classes.Abilities.Attackable.Enemies;
using Assets.Scripts.Strategy.Classes.Abilities.Healthable.Enemies;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;
using Assets.Scripts.Strategy.Classes.Abilities.NullObjects;
using Assets.Scripts.Strategy.Interfaces.Abilities;

namespace Assets.Scripts.Strategy.Classes.Abilities.Gearable
{
    public class AbilitiesEnemyRole : IPlayerObjectIdentification, IAbilities
    {
        private readonly IManagementLife _management;
        private readonly PlayerRoleEnum _playerRole;
        private readonly Guid _managementID;
        private GameAreaEnum _gameArea;

        public AbilitiesEnemyRole(IManagementLife management, PlayerRoleEnum playerRole, IManagementMediator mediator)
        {
            // Enemies built this way always start in the action area; nothing in this class
            // changes the area afterwards.
            _gameArea = GameAreaEnum.ActionArea;
            _management = management;
            _playerRole = playerRole;
            Helper.CheckValidEnemyType(_playerRole);
            // ID is copied from the management object at construction.
            _managementID = management.ID;

            var gameUnitStruct = new GameUnitStruct(playerRole);
            // This spec is used only for health; AttackableEnemy looks up the spec again to read
            // damage.
            var gameUnitSpecCurrent = mediator.UnitSpecsProvider.GetGameUnitSpec(gameUnitStruct);
            AbilityAttackable = new AttackableEnemy(playerRole, mediator);
            // The spec's health can still be replaced by a global enemy health override inside
            // HealthableEnemy.
            AbilityHealthable = new HealthableEnemy(playerRole, gameUnitSpecCurrent.GetCurrentHealthForUnit());
            AbilitiEquipmentable = new NoAbilityEquipmentable();
            AbilityArmorable = new NoAbilityArmorable();

            // Registration comes last, after all four abilities exist, so the mediator never sees
            // a half-built set.
            mediator.RegisterClient(this);
        }

        public IAbilityAttackable AbilityAttackable { get; private set; }
        public IAbilityHealthable AbilityHealthable { get; private set; }
        public IAbilitiEquipmentable AbilitiEquipmentable { get; private set; }
        public IAbilityArmorable AbilityArmorable { get; private set; }

        public IHeroInfo ActiveHero { get; private set; }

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
