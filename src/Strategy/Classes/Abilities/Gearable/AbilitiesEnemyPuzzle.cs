/*
 * Ability set for a puzzle enemy: the object type is converted to an enemy role and validated, and
 * the unit spec for that object type supplies the starting health. Only health is a working
 * ability; attack, equipment and armor are null-object placeholders. The set registers itself with
 * the mediator once every ability is assigned, and exposes the management object, its ID, role and
 * game area for identification.
 */
using System;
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
    class AbilitiesEnemyPuzzle : IPlayerObjectIdentification, IAbilities
    {
        private readonly PlayerRoleEnum _playerRole;
        /// <summary>
        /// Taken from the management object at construction, so ID mirrors that ID as it was then.
        /// </summary>
        private readonly Guid _managementID;
        private readonly IManagementLife _management;
        /// <summary>
        /// Set from the constructor argument, so puzzle enemies can be placed in any game area.
        /// </summary>
        private GameAreaEnum _gameArea;
        private IManagementMediator _mediator;

        public AbilitiesEnemyPuzzle(IManagementLife management,GameAreaEnum gameArea, ObjectTypeEnum objectType, IManagementMediator mediator)
        {
            _management = management;
            _gameArea = gameArea;
            _playerRole = objectType.ConvertToEnemyRole();
            Helper.CheckValidEnemyType(_playerRole);
            _managementID = management.ID;
            _mediator = mediator;

            // The spec is looked up by object type, while the stored role is the converted enemy
            // role.
            var gameUnitStruct = new GameUnitStruct(objectType);
            var gameUnitSpec = mediator.UnitSpecsProvider.GetGameUnitSpec(gameUnitStruct);
            var health = gameUnitSpec.GetCurrentHealthForUnit();

            // The health ability also receives the management object so it can raise puzzle health
            // and destruction events.
            AbilityHealthable = new HealthablePuzzleEnemy(management,objectType, health);
            AbilityAttackable = new NoAbilityAttackable();
            AbilitiEquipmentable = new NoAbilityEquipmentable();
            AbilityArmorable = new NoAbilityArmorable();

            // Registration comes last so the mediator receives this object with all four abilities
            // already assigned.
            mediator.RegisterClient(this);
        }

        public IAbilityAttackable AbilityAttackable { get; private set; }
        public IAbilityHealthable AbilityHealthable { get; private set; }
        public IAbilitiEquipmentable AbilitiEquipmentable { get; private set; }
        public IAbilityArmorable AbilityArmorable { get; private set; }

        public Guid ID
        {
            get { return _managementID; }
        }

        public PlayerRoleEnum PlayerRole
        {
            get { return _playerRole; }
        }

        public GameAreaEnum GameArea
        {
            get { return _gameArea; }
        }

        public IManagementLife Management
        {
            get { return _management; }
        }
    }
}
