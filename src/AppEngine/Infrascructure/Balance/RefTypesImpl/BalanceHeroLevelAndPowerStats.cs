/*
 * Holds base hero power stats per role and level, rebuilt from server JSON each time
 * UpdateFromJSON runs. The JSON is a list of role blocks, each with a "role" string and an "attrs"
 * list of entries holding a "level" and a "stats" object. Only warrior and ranger blocks are kept,
 * each in its own level-keyed dictionary. Lookups return either the absolute stats for a level or
 * the gain between two adjacent levels.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.AppEngine.Infrascructure.Balance.Base.Interfaces;
using Assets.Scripts.AppEngine.Infrascructure.Storages.Base;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.Shared;

namespace Assets.Scripts.AppEngine.Infrascructure.Balance.RefTypesImpl
{
    public class BalanceHeroLevelAndPowerStats : BaseRepositoryServerSynced<BaseInfrastractureEntity>, IBalanceRepoHeroPowerStats
    {
        #region Constants

        private const String StrJSONArrayAttrsKeyName = "attrs";
        private const String StrJSONLevelKeyName = "level";
        private const String StrJSONStatsKeyName = "stats";
        private const String StrJSONRoleKeyName = "role";

        #endregion

        #region Constructors

        public BalanceHeroLevelAndPowerStats()
        {
            _dictDependencyLvlAndStatsRanger = new Dictionary<Int32, StructGamePowerStats>();
            _dictDependencyLvlAndStatsWarrior = new Dictionary<Int32, StructGamePowerStats>();
            // The synchronizer is built with the string "base" and this repository.
            // GameBalanceManager reaches it through Synchronizer.
            _Synchronizer = new DataSynchronizer("base", this);
        }

        #endregion

        #region Members

        private readonly Dictionary<Int32, StructGamePowerStats> _dictDependencyLvlAndStatsRanger;
        private readonly Dictionary<Int32, StructGamePowerStats> _dictDependencyLvlAndStatsWarrior;

        #endregion

        #region Overrides of BaseRepositoryServerSynced<BaseInfrastractureEntity>

        /// <summary>
        /// Both tables are cleared first, so an update replaces the old data rather than merging
        /// into it. A level that appears twice for one role makes Dictionary.Add throw
        /// ArgumentException, leaving the tables partly filled.
        /// </summary>
        public override void UpdateFromJSON(JSONObject obj)
        {
            _dictDependencyLvlAndStatsRanger.Clear();
            _dictDependencyLvlAndStatsWarrior.Clear();
            foreach (JSONObject json in obj.list)
            {
                // The role string must equal the enum member name exactly, for example
                // "MainRoleWarrior". Blocks for any other role, the mage included, are skipped.
                if (json[StrJSONRoleKeyName].str == PlayerRoleEnum.MainRoleWarrior.ToString())
                {
                    JSONObject jsonObjOptions = json[StrJSONArrayAttrsKeyName];
                    foreach (JSONObject jsonAttrObj in jsonObjOptions.list)
                    {
                        Int32 lvl = Int32.Parse(jsonAttrObj[StrJSONLevelKeyName].ToString());
                        var powerStruct = new StructGamePowerStats();
                        powerStruct.UpdateFromJSON(jsonAttrObj[StrJSONStatsKeyName]);
                        _dictDependencyLvlAndStatsWarrior.Add(lvl, powerStruct);
                    }
                }


                if (json[StrJSONRoleKeyName].str == PlayerRoleEnum.MainRoleRanger.ToString())
                {
                    JSONObject jsonObjOptions = json[StrJSONArrayAttrsKeyName];
                    foreach (JSONObject jsonAttrObj in jsonObjOptions.list)
                    {
                        Int32 lvl = Int32.Parse(jsonAttrObj[StrJSONLevelKeyName].ToString());
                        var powerStruct = new StructGamePowerStats();
                        powerStruct.UpdateFromJSON(jsonAttrObj[StrJSONStatsKeyName]);
                        _dictDependencyLvlAndStatsRanger.Add(lvl, powerStruct);
                    }
                }


            }
        }

        #endregion

        #region Implementation of IBalanceRepoHeroPowerStats

        /// <summary>
        /// Warrior and ranger read their own table and throw KeyNotFoundException for a level that
        /// was not loaded. Undefined and MainRoleMage fall through to a new default value. Any
        /// other enum value throws ArgumentOutOfRangeException.
        /// </summary>
        public StructGamePowerStats GetStatsByRoleAndLevel(PlayerRoleEnum role, Int32 level)
        {
            switch (role)
            {
                case PlayerRoleEnum.Undefined:
                    break;
                case PlayerRoleEnum.MainRoleWarrior:
                    return _dictDependencyLvlAndStatsWarrior[level];
                case PlayerRoleEnum.MainRoleRanger:
                    return _dictDependencyLvlAndStatsRanger[level];
                case PlayerRoleEnum.MainRoleMage:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(StrJSONRoleKeyName);
            }

            return new StructGamePowerStats();
        }

        /// <summary>
        /// Computes the stats gained from numberLevelCurrent to the next level using the struct's
        /// subtraction, for example the level-3 entry minus the level-2 entry when the current
        /// level is 2. A missing level on either side is logged and turns into a new default value,
        /// which is what the top level gets. Unsupported roles still throw, because only
        /// KeyNotFoundException is caught.
        /// </summary>
        public StructGamePowerStats GetIncLevelStatsByRole(PlayerRoleEnum role, Int32 numberLevelCurrent)
        {
            try
            {
                switch (role)
                {
                    case PlayerRoleEnum.MainRoleWarrior:
                        return _dictDependencyLvlAndStatsWarrior[numberLevelCurrent + 1] -
                               _dictDependencyLvlAndStatsWarrior[numberLevelCurrent];
                    case PlayerRoleEnum.MainRoleRanger:
                        return _dictDependencyLvlAndStatsRanger[numberLevelCurrent + 1] -
                               _dictDependencyLvlAndStatsRanger[numberLevelCurrent];

                    default:
                        throw new ArgumentOutOfRangeException("role=" + role);

                }            
            }
            catch (KeyNotFoundException)
            {
                UnityEngine.Debug.LogError("numberLevelCurrent + 1 = " + (numberLevelCurrent + 1));
                return new StructGamePowerStats();
            }

            }

        #endregion
    }
}
