/*
 * Health ability for a regular enemy: base health comes from the spec or from a global enemy
 * health override. Current health starts full and can go down to zero but no lower.
 */
using Assets.Scripts.Levels;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces.Abilities;

namespace Assets.Scripts.Strategy.Classes.Abilities.Healthable.Enemies
{
    public class HealthableEnemy : IAbilityHealthable
    {
        private readonly int _health;
        public HealthableEnemy(PlayerRoleEnum playerRole, int health)
        {

            // When the global option is on, the spec value is ignored entirely.
            if (GameData.Instance.GlobalLevelOptions.OverrideEnemyHealth)
                _health = GameData.Instance.GlobalLevelOptions.EnemyHealth;
            else
                _health = health;

            Helper.CheckValidEnemyType(playerRole);
            // Current health starts equal to base health.
            CurrentHealth = BaseHealth;
        }

        public int BaseHealth
        {
            get { return _health; }
        }

        public int CurrentHealth { get; private set; }
     
        /// <summary>
        /// Clamped at zero: 5 health minus 8 damage leaves 0, not -3.
        /// </summary>
        public void MediatorDecreaseHelth(int amount)
        {
            CurrentHealth = CurrentHealth - amount;
            if (CurrentHealth < 0)
                CurrentHealth = 0;
        }

        /// <summary>
        /// No cap: current health can rise above BaseHealth.
        /// </summary>
        public void MediatorIncreaseHelth(int amount)
        {
            CurrentHealth = CurrentHealth + amount;
        }

        public void SetHealthDynamically(int amount)
        {

        }
    }
}
