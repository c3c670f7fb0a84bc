/*
 * Attack ability for a puzzle enemy, built from an object type converted to an enemy role; attacks
 * are forwarded to the mediator like those of other attackers.
 */
using Assets.Scripts.Configuration.Constants;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;
using Assets.Scripts.Strategy.Interfaces.Abilities;

namespace Assets.Scripts.Strategy.Classes.Abilities.Attackable.Enemies
{
    public class AttackablePuzzleEnemy : IAbilityAttackable
    {
        private readonly PlayerRoleEnum _playerRole;
        private readonly IManagementMediator _mediator;

        public AttackablePuzzleEnemy(ObjectTypeEnum objectType, IManagementMediator mediator)
        {
            _playerRole = objectType.ConvertToEnemyRole();
            Helper.CheckValidEnemyType(_playerRole);
            _mediator = mediator;
        }

        public int Damage
        {
            // Unlike the regular enemy, damage is not cached but looked up from game constants by
            // role on every read.
            get { return GameConstants.GetDamagePuzzleEnemy(_playerRole); }
        }

        public void Attack(AttackTypeEnum attackType)
        {
            _mediator.Attack<IAbilityAttackable>(this, attackType);
        }
    }
}
