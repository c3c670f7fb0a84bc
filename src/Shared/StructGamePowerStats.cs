/*
 * A hero's power stats: damage, health and armor. Gear stats and level stats are added together
 * into the hero's full stats, and subtracted to show what changes. They are read from and written
 * to JSON as {"damage":n,"health":n,"armor":n}.
 */
using System;
using System.Collections.Generic;

namespace Assets.Scripts.Shared
{
    /// <summary>
    /// UpdateFromJSON changes the fields in place. On this value type it only affects the variable
    /// it is called on, not copies made earlier or copies returned by a property.
    /// </summary>
    public struct StructGamePowerStats
    {
        private const String JSONStringDamage = "damage";
        private const String JSONStringHealth = "health";
        private const String JSONStringArmor = "armor";

        private Int32 _damage;
        private Int32 _health;
        private Int32 _armor;

        /// <summary>
        /// Outside code cannot call this constructor. It gets stats only from default (all zeros),
        /// UpdateFromJSON, or the + and - operators.
        /// </summary>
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

        /// <summary>
        /// The three keys are the same constants that UpdateFromJSON reads, so a converted value
        /// can be read back.
        /// </summary>
        public JSONObject ConvertToJSON()
        {
            var obj = new JSONObject(JSONObject.Type.OBJECT);
            obj.AddField(JSONStringDamage, _damage);
            obj.AddField(JSONStringHealth, _health);
            obj.AddField(JSONStringArmor, _armor);
            return obj;
        }

        public void UpdateFromJSON(JSONObject obj)
        {
            // Every value arrives as a string and is parsed. A missing key throws
            // KeyNotFoundException from the dictionary indexer, and a non-integer text throws from
            // Int32.Parse.
            Dictionary<String, String> statsJson = obj.ToDictionary();

            _damage = Int32.Parse(statsJson[JSONStringDamage]);
            _health = Int32.Parse(statsJson[JSONStringHealth]);
            _armor = Int32.Parse(statsJson[JSONStringArmor]);
        }

        public static StructGamePowerStats operator +(StructGamePowerStats a, StructGamePowerStats b)
        {
            // The sum is taken field by field: (10, 100, 5) + (3, 20, 1) gives (13, 120, 6).
            return new StructGamePowerStats(a._damage + b._damage, a._health + b._health, a._armor + b._armor);
        }

        public static StructGamePowerStats operator -(StructGamePowerStats a, StructGamePowerStats b)
        {
            // The difference is also taken field by field and can be negative: (10, 100, 5) - (13,
            // 120, 6) gives (-3, -20, -1).
            return new StructGamePowerStats(a._damage - b._damage, a._health - b._health, a._armor - b._armor);
        }
    }
}
