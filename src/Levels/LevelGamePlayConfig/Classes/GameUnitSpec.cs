/*
 * The specs of one game unit as a level sets them: either its score and score multiplier, or its
 * damage, health and level. UpdateFrom merges the combat values into a score entry.
 */
using System.Collections.Generic;
using Assets.Scripts.Levels.LevelConfig.GameSpecified;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Levels.LevelGamePlayConfig.Classes
{
    public class GameUnitSpec : IGameUnitSpec
    {
        private readonly int _score;
        private readonly int _scoreMultiplier;
        private int _damage;
        private int _health;
        private int _level;

        public GameUnitSpec(int score, int scoreMultiplier)
        {
            _score = score;
            _scoreMultiplier = scoreMultiplier;
        }

        public GameUnitSpec(int damage, int health, int level)
        {
            _damage = damage;
            _health = health;
            _level = level;
            _scoreMultiplier = 1;
        }

        /// <summary>An enemy's spec: the level's damage and health scaled by the enemy type's proportions.</summary>
        public GameUnitSpec(int damage, int health, EnemyProportions proportions, int level)
            : this((int)(damage * proportions.Damage), (int)(health * proportions.Health), level)
        {
        }

        /// <summary>
        /// Takes the damage, health and level of the other spec and keeps this spec's score and
        /// score multiplier.
        /// </summary>
        public void UpdateFrom(GameUnitSpec spec)
        {
            _damage = spec._damage;
            _health = spec._health;
            _level = spec._level;
        }

        public int GetCurrentDamageForUnit()
        {
            return _damage;
        }

        public int GetCurrentHealthForUnit()
        {
            return _health;
        }

        public int GetCurrentArmorForUnit()
        {
            return 0;
        }

        /// <summary>A level unit has no equipment, so this stays null.</summary>
        public List<EquipmentIdentifierStruct> Equipments { get; private set; }

        public int Score
        {
            get { return _score; }
        }

        public int ScoreMultiplier
        {
            get { return _scoreMultiplier; }
        }

        public int EntityLevel
        {
            get { return _level; }
        }

        public int EntityArmor
        {
            get { return 0; }
        }
    }
}
