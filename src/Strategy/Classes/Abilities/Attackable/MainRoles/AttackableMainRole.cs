/*
 * Attack ability for a main role: damage is taken once from the unit spec found by the role.
 * Attacking forwards this object and the attack type to the mediator.
 */
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;
using Assets.Scripts.Strategy.Interfaces.Abilities;

namespace Assets.Scripts.Strategy.Classes.Abilities.Attackable.MainRoles
{
    public class AttackableMainRole : IAbilityAttackable
    {
        private readonly IManagementMediator _mediator;

        private int _damage;

        public AttackableMainRole(PlayerRoleEnum playerRole, IManagementMediator mediator)
        {
            // The role is validated and used for the spec lookup but is not kept as a field.
            var _playerRole = playerRole;
            Helper.CheckValidMainRoleType(_playerRole);
            _mediator = mediator;

            var gameUnitStruct = new GameUnitStruct(_playerRole);
            var gameUnitSpec = mediator.UnitSpecsProvider.GetGameUnitSpec(gameUnitStruct);
            // Damage is copied once here; later spec changes do not reach Damage.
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
