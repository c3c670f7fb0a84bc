/*
 * A hero's power stats: damage, health and armor. Gear stats and level stats are added together
 * into the hero's full stats, and subtracted to show what changes.
 */
using System;

namespace Assets.Scripts.Shared
{
    public struct StructGamePowerStats
    {
        private Int32 _damage;
        private Int32 _health;
        private Int32 _armor;

        private StructGamePowerStats(Int32 damage, Int32 health, Int32 armor)
        {
            _damage = damage;
            _health = health;
            _armor = armor;
        }

        public Int32 Damage
        {
            get { return _damage; }
        }

        public Int32 Health
        {
            get { return _health; }
        }

        public Int32 Armor
        {
            get { return _armor; }
        }

        public static StructGamePowerStats operator +(StructGamePowerStats a, StructGamePowerStats b)
        {
            return new StructGamePowerStats(a._damage + b._damage, a._health + b._health, a._armor + b._armor);
        }

        public static StructGamePowerStats operator -(StructGamePowerStats a, StructGamePowerStats b)
        {
            return new StructGamePowerStats(a._damage - b._damage, a._health - b._health, a._armor - b._armor);
        }
    }
}
