/*
 * Value type holding an enemy's damage, health and XP. It is set through the constructor or filled
 * from a flat JSON object, and exposes only getters.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Interfaces;
using UnityEngine;

namespace Assets.Scripts.AppEngine.Infrascructure.Balance.ValueTypes
{
    public struct StructGameStatsEnemy : IJsonRestorable
    {
        #region Constructors

        public StructGameStatsEnemy(Int32 damage, Int32 armor, Int32 health)
        {
            _damage = damage;
            _xp = armor;
            _health = health;
        }

        #endregion

        #region Members

        private const String JSONStringHealth = "health";
        private const String JSONStringXp = "xp";
        private const String JSONStringDamage = "damage";
        private Int32 _damage;
        private Int32 _health;
        private Int32 _xp;

        public Int32 Damage
        {
            get { return _damage; }
        }

        public Int32 Xp
        {
            get { return _xp; }
        }

        public Int32 Health
        {
            get { return _health; }
        }

        #endregion

        #region Implementation of IJsonRestorable

        /// <summary>
        /// Changes this struct in place, so it must be called on a variable or field, not on a copy
        /// returned by a property. A missing key throws KeyNotFoundException and a non-numeric
        /// value throws FormatException. A failure partway through keeps the fields already parsed,
        /// in the order xp, health, damage.
        /// </summary>
        public void UpdateFromJSON(JSONObject obj)
        {
            if (obj == null)
            {
                throw new UnityException(" Obj is null." + "Init from JSON failed in " + GetType());
            }

            Dictionary<String, String> enemyJson = obj.ToDictionary();


            _xp = Int32.Parse(enemyJson[JSONStringXp]);
            _health = Int32.Parse(enemyJson[JSONStringHealth]);
            _damage = Int32.Parse(enemyJson[JSONStringDamage]);
        }

        #endregion

        #region Overrides of ValueType

        public override string ToString()
        {
            return String.Format("Damage: {0}\nHealth: {1}\nArmor: {2}", _damage, Health, _xp);
        }

        #endregion
    }
}
