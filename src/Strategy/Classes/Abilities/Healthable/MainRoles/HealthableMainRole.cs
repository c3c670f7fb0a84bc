/*
 * Health ability for a hero: base health comes from the spec or from a global hero health
 * override. Every actual change of current health is reported to the analytics service, and
 * decreases are clamped at zero.
 */
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.PlatformServices;
using Assets.Scripts.Levels;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces.Abilities;

namespace Assets.Scripts.Strategy.Classes.Abilities.Healthable.MainRoles
{
    public class HealthableMainRole : IAbilityHealthable
    {
        private readonly int _health;
        private int _currentHealth;

        public HealthableMainRole(PlayerRoleEnum playerRole, int health)
        {
            // When the global option is on, the spec value is ignored.
            if (GameData.Instance.GlobalLevelOptions.OverrideHeroHealth)
                _health = GameData.Instance.GlobalLevelOptions.HeroHealth;
            else
                _health = health;


            Helper.CheckValidMainRoleType(playerRole);
            // Goes through the setter, so the starting value is reported, unless it is 0 and
            // equals the field default.
            CurrentHealth = _health;
        }

        public int BaseHealth
        {
            get { return _health; }
        }

        public int CurrentHealth {
            get
            {
                return _currentHealth;
            }
            private set
            {
                // Assigning the same value is skipped, so analytics only sees real changes.
                if (_currentHealth == value)
                    return;

                _currentHealth = value;
                AnalyticsServices.Instance.RegisterHealthLefttChanged(this,
                    new EventArgsGeneric<int> {SomeObject = _currentHealth});
            }
        }

        public void MediatorDecreaseHelth(int amount)
        {
            // A hit past zero sets two values: 10 minus 15 first stores -5, then 0, and each is
            // reported.
            CurrentHealth = CurrentHealth - amount;
            if (CurrentHealth < 0)
                CurrentHealth = 0;
        }

        public void MediatorIncreaseHelth(int amount)
        {
            // No cap above BaseHealth.
            CurrentHealth = CurrentHealth + amount; 
        }

        public void SetHealthDynamically(int amount)
        {
            
        }
    }
}
