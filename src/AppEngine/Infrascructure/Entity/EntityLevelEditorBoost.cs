/*
 * Immutable value describing a level-editor boost: its name, its object type, and two prices, one
 * for in-game use and one for the loadout, each given as an amount and a currency type.
 */
using System;
using Assets.Scripts.Shared;

namespace Assets.Scripts.AppEngine.Infrascructure.Entity
{
    public struct EntityLevelEditorBoost : Items.ILevelBoostInfo
    {
        #region Constructors

        /// <summary>
        /// Chaining to this() zero-initialises the backing fields. Every field of a struct must be
        /// definitely assigned before its property setters, which use this, can be called in the
        /// constructor.
        /// </summary>
        public EntityLevelEditorBoost(String name, ObjectTypeEnum typeObject, Int32 currencyAmountInGame,
            CurrencyTypeEnum currencyTypeInGame, Int32 currencyAmountLoadout, CurrencyTypeEnum currencyTypeLoadout): this()
        {
            Name = name;
            TypeObject = typeObject;
            CurrencyAmountInGame = currencyAmountInGame;
            CurrencyTypeInGame = currencyTypeInGame;
            CurrencyAmountLoadout = currencyAmountLoadout;
            CurrencyTypeLoadout = currencyTypeLoadout;
            

        }

        #endregion

        #region Implementation of ILevelBoostInfo

        public string Name { get; private set; }
        public ObjectTypeEnum TypeObject { get; private set; }
        public int CurrencyAmountInGame { get; private set; }
        public CurrencyTypeEnum CurrencyTypeInGame { get; private set; }
        public int CurrencyAmountLoadout { get; private set; }
        public CurrencyTypeEnum CurrencyTypeLoadout { get; private set; }

        #endregion
    }
}
