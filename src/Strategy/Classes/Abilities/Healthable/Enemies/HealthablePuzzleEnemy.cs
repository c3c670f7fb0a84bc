/*
 * Health ability for a puzzle enemy that reports changes through its management object: every
 * decrease raises a health-decreased event, and reaching zero or below raises a destruction event.
 * Base health can be reset later through SetHealthDynamically.
 */
using Assets.Scripts.Configuration.Animations;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces.Abilities;

namespace Assets.Scripts.Strategy.Classes.Abilities.Healthable.Enemies
{
    public class HealthablePuzzleEnemy : IAbilityHealthable
    {
        private readonly PlayerRoleEnum _playerRole;
        private readonly IManagementLife _management;
        private int _health;
        public HealthablePuzzleEnemy(IManagementLife management, ObjectTypeEnum objectType, int health)
        {
            _management = management;
            _health = health;
            _playerRole = objectType.ConvertToEnemyRole();
            Helper.CheckValidEnemyType(_playerRole);
            // Current health starts equal to the base health passed in.
            CurrentHealth = BaseHealth;
        }

        public int BaseHealth
        {
            get { return _health; }
        }

        public int CurrentHealth { get; private set; }

        public void MediatorDecreaseHelth(int amount)
        {
            // Not clamped: 1 health minus 3 leaves -2.
            CurrentHealth = CurrentHealth - amount;
            _management.OnChanged(EventMessages.EventPuzzleEnemyHealthDecreased, null);
            // Fires on every call that ends at zero or below, so later hits on a destroyed enemy
            // raise it again.
            if (CurrentHealth <= 0)
            {
                _management.OnChanged(EventMessages.EventPuzzleEnemyDestruction, null);
            }
        }

        public void MediatorIncreaseHelth(int amount)
        {
            // No cap above BaseHealth and no event is raised.
            CurrentHealth = CurrentHealth + amount;
        }

        public void SetHealthDynamically(int amount)
        {
            // Replaces the base health and refills current health to match, e.g. 7 gives both 7.
            _health = amount;
            CurrentHealth = BaseHealth;
        }
    }
}
