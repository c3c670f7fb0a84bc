/*
 * Stores the hero XP table, loaded from the server as {level, xp_next} entries. It answers three
 * questions: the XP needed for the next level, whether a gain reaches it, and which level an XP
 * total falls on. GetCurrentLevelByXp treats each value as the total XP at which that level
 * starts, so values must rise with level.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.AppEngine.Infrascructure.Balance.Base.Interfaces;
using Assets.Scripts.AppEngine.Infrascructure.Storages.Base;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using System.Linq;

namespace Assets.Scripts.AppEngine.Infrascructure.Balance.RefTypesImpl
{
    public class BalanceRepoHeroLevelAndXP : BaseRepositoryServerSynced<BaseInfrastractureEntity>, IBalanceRepoHeroLevelAndXP
    {

        private const String StrJSONXpToNextKeyName = "xp_next";
        private const String StrJSONLevelKeyName = "level";

        #region Constructors

        public BalanceRepoHeroLevelAndXP()
        {

            // The synchronizer is built with the string "to_next" and this repository.
            _Synchronizer = new DataSynchronizer("to_next", this); 
            _dictDependencyHeroLvlAndXP = new Dictionary<int, int>();
        }

        #endregion

        #region Members

        private readonly Dictionary<Int32, Int32> _dictDependencyHeroLvlAndXP;

        #endregion

        #region Overrides of BaseRepositoryServerSynced<BaseInfrastractureEntity>

        /// <summary>
        /// Replaces the whole table on each call; a repeated level makes Add throw. Entries go in
        /// in JSON order, which is the order GetCurrentLevelByXp walks them.
        /// </summary>
        public override void UpdateFromJSON(JSONObject obj)
        {
            _dictDependencyHeroLvlAndXP.Clear();
            foreach (JSONObject attrJson in obj.list)
            {
                Int32 lvl = Int32.Parse(attrJson[StrJSONLevelKeyName].ToString());
                Int32 xpToNext = Int32.Parse(attrJson[StrJSONXpToNextKeyName].ToString());

                _dictDependencyHeroLvlAndXP.Add(lvl,xpToNext );
            }
        }



        #endregion

        #region Implementation of IBalanceRepoHeroLevelAndXP

        /// <summary>
        /// Returns the entry for lvlCurrent + 1. It returns 0 when the current level exceeds the
        /// entry count or has no successor, which marks the top level.
        /// </summary>
        public Int32 GetXpToNextLevel(Int32 lvlCurrent)
        {
            if (lvlCurrent > _dictDependencyHeroLvlAndXP.Count || !_dictDependencyHeroLvlAndXP.ContainsKey(lvlCurrent + 1))
            {
                return 0;
            }


            return _dictDependencyHeroLvlAndXP[lvlCurrent+1];
        }

        /// <summary>
        /// Uses the same top-level guard as GetXpToNextLevel, returning false there. Otherwise it
        /// compares the next threshold with the XP after the gain. With thresholds {1:0, 2:100,
        /// 3:250}, level 1 with 80 XP plus a gain of 30 gives 110 &gt;= 100, so the result is true.
        /// </summary>
        public Boolean CheckIsLevelUp(Int32 xpInc, Int32 xpCurrent, Int32 lvlCurrent)
        {


            if (lvlCurrent > _dictDependencyHeroLvlAndXP.Count || !_dictDependencyHeroLvlAndXP.ContainsKey(lvlCurrent + 1))
            {
                return false;
            }



            var pointHeroNeed = (_dictDependencyHeroLvlAndXP[lvlCurrent+1]);

            var result = (pointHeroNeed <= xpInc + xpCurrent) ;

            return result;
        }

        /// <summary>
        /// Walks the entries in enumeration order while remembering the previous threshold. The
        /// first entry whose threshold exceeds countXp yields the level just below it. With {1:0,
        /// 2:100, 3:250}, 50 XP returns 1, and 150 XP returns 2 because 150 &lt; 250 and 150 &gt;=
        /// 100.
        /// </summary>
        public Int32 GetCurrentLevelByXp(Int32 countXp)
        {
            Int32 xpTotalByEarlyLevel = 0 ;

            foreach (var VARIABLE in _dictDependencyHeroLvlAndXP)
            {
                if (countXp < VARIABLE.Value && countXp >= xpTotalByEarlyLevel)
                {
                    return VARIABLE.Key - 1;
                }

                xpTotalByEarlyLevel = VARIABLE.Value;

            }


            // Reached when countXp is at or above every threshold, so the largest level key is
            // returned; 300 XP gives 3 in the example above. An empty table returns
            // Int32.MinValue.
            var maxLvl = Int32.MinValue;
                
            foreach (var levelKey in _dictDependencyHeroLvlAndXP.Keys)
            {

                maxLvl = Math.Max(maxLvl, levelKey);
            }


            return maxLvl;

        }

        #endregion
    }
}
