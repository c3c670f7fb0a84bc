/*
 * Adapts hero info to the unit-spec interface that the spec providers hand out. Damage, health,
 * armor, level and equipment are read from the hero's full stats, level and gear set on every
 * call. Score and score multiplier are looked up in the shared score table, keyed by the hero's
 * role. Nothing is cached, so a change to the hero shows up on the next read.
 */
using System.Collections.Generic;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;
using UnityEngine;
using Assets.Scripts.AppEngine.Infrascructure.Entity;

namespace Assets.Scripts.Configuration.UnitAbilities
{
    /*
     * Класс HeroSpecAdapter имплементирует приркладной интерфейс IGameUnitSpec.
     */
    public  class HeroSpecAdapter : IGameUnitSpec
    {

        /*
         * Поле сслыки на общую сущность, данные которой и будут использоваться для реализации
         * интрефейса IGameUnitSpec
         */
        private readonly IHeroInfo _heroInfo;
        /// <summary>
        /// Score table shared with other specs; only the entry for the hero's role is ever read
        /// here.
        /// </summary>
        private readonly IDictionary<GameUnitStruct, IGameUnitSpec> _scoresConstants;
        public HeroSpecAdapter(IHeroInfo heroInfo, IDictionary<GameUnitStruct, IGameUnitSpec> scoresConstants)
        {
            _heroInfo = heroInfo;
            _scoresConstants= scoresConstants;
        }

        public int GetCurrentDamageForUnit()
        {
            return _heroInfo.FullStats.Damage;
        }
        public int GetCurrentHealthForUnit()
        {
            return _heroInfo.FullStats.Health;
        }

        public int GetCurrentArmorForUnit()
        {
            return _heroInfo.FullStats.Armor;
        }
        // реализация интерфейса IGameUnitSpec
        public int Score
        {
            // The key is rebuilt from the current role on each read; if the table has no entry for
            // that role, the dictionary indexer throws KeyNotFoundException.
            get { return _scoresConstants[new GameUnitStruct(_heroInfo.Role)].Score; }
        }

        public int ScoreMultiplier
        {
            get { return _scoresConstants[new GameUnitStruct(_heroInfo.Role)].ScoreMultiplier;}
        }

        public int EntityLevel
        {
            get { return _heroInfo.Level; }
        }

        /// <summary>
        /// Returns the same full-stats armor as GetCurrentArmorForUnit.
        /// </summary>
        public int EntityArmor
        {
            get
            { 
                return _heroInfo.FullStats.Armor;
            }
        }
        public List<EquipmentIdentifierStruct> Equipments
        {
            get
            {
                // The list comes from the gear set's conversion on each get and is returned as is.
                List<EquipmentIdentifierStruct> currentList = _heroInfo.GearSet.ToEquipmentIdentifierStructCollection(); 
                return currentList;
            }
        }
    }
}
