/*
 * Attack ability for a regular enemy: damage is read once from the unit spec at construction.
 * Attacking hands this object and the attack type to the mediator, which resolves the hit.
 */
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;
using Assets.Scripts.Strategy.Interfaces.Abilities;

namespace Assets.Scripts.Strategy.Classes.Abilities.Attackable.Enemies
{
    public class AttackableEnemy : IAbilityAttackable
    {
        private readonly PlayerRoleEnum _playerRole;
        private readonly IManagementMediator _mediator;

        private int _damage;

        public AttackableEnemy(PlayerRoleEnum objectType, IManagementMediator mediator)
        {
            _playerRole = objectType;
            // The role is validated before the mediator and spec are used.
            Helper.CheckValidEnemyType(_playerRole);
            _mediator = mediator;


            var gameUnitStruct = new GameUnitStruct(_playerRole);
            var gameUnitSpec = mediator.UnitSpecsProvider.GetGameUnitSpec(gameUnitStruct);
            // Damage is copied here as an int, so later changes to the spec are not seen through
            // Damage.
            _damage = gameUnitSpec.GetCurrentDamageForUnit();
        }

        public int Damage
        {
            get { return _damage; }
        }

        public void Attack(AttackTypeEnum attackType)
        {
            _mediator.Attack<IAbilityAttackable>(this, attackType);
        }
    }
}
