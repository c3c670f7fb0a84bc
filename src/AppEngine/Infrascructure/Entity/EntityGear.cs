/*
 * Gear item entity holding identity, name, level, role, kind, type, gradation, power stats and a
 * sell price. It converts to and from JSON, exposes the price through ITradable, and builds an
 * EquipmentIdentifierStruct for equipment lists. Restoring from JSON overwrites every field, the
 * GUID included, so a restored item keeps its stored identity.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Extensions;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Server.Store;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.AppEngine.Infrascructure.Entity
{
    public class EntityGear : BaseInfrastractureEntity, IGearInfo, ITradable
    {
        #region Constants

        private const String JSONStringGUID  = "guid";
        private const String JSONStringType  = "type";
        private const String JSONStringStats = "stats";
        private const String JSONStringKind  = "kind";
        private const String JSONStringLevel = "level";
        private const String JSONStringRole  = "role";
        private const String JSONStringGradation = "gradation";
        private const String JSONStringSelling = "selling";
        private const String JSONStringSellingCurType = "currency";
        private const String JSONStringSellingPrice = "price";
        private const String JSONStringGearName = "name";

        #endregion

        #region Constructors

        /// <summary>
        /// All fields stay at their defaults until UpdateFromJSON fills them.
        /// </summary>
        public EntityGear()
        {
        }

        public EntityGear(IPurchaseStorage purchaseStorage , string name, EquipmentGradationEnum gradation,
            StructGamePowerStats stats, GearTypeEnum typeGear, GearKindEnum kind
            , ItemPrice entityCurrency , PlayerRoleEnum role , Int32 level)
        {
            Name = name;
            _gradation = gradation;
            _typeGear = typeGear;
            _stats = stats;
            _kind = kind;
            _entityCurrency = entityCurrency;
            _dependencyRole = role;
            Level = level;
        }


        #endregion

        #region Members

        private ItemPrice _entityCurrency;
        private PlayerRoleEnum _dependencyRole;
        private EquipmentGradationEnum _gradation;
        private GearKindEnum _kind;
        private StructGamePowerStats _stats;
        private GearTypeEnum _typeGear;

        #endregion

        #region Overrides of BaseInfrastractureEntity

        public override String ToString()
        {
            return base.ToString() + "gear type :" + TypeGear + JSONStringRole + DependencyRole;
        }

        #endregion

        #region Implementation of IGearInfo

        public string Name { get; private set; }

        public EquipmentGradationEnum Gradation
        {
            get { return _gradation; }
        }

        public GearTypeEnum TypeGear
        {
            get { return _typeGear; }
        }

        public PlayerRoleEnum DependencyRole
        {
            get { return _dependencyRole; }
        }

        public Int32 Level { get; private set; }

        public GearKindEnum Kind
        {
            get { return _kind; }
        }

        public StructGamePowerStats Stats
        {
            get { return _stats; }
        }

        public Int32 CurrencyCount
        {
            
            get { return Convert.ToInt32(_entityCurrency.Value); }
        }

        public CurrencyTypeEnum CurrencyType
        {
            get { return _entityCurrency.Currency; }
        }

        #endregion

        /// <summary>
        /// Writes the GUID as a string and enums by member name, the forms UpdateFromJSON parses
        /// back. The sell price and currency are not written. UpdateFromJSON reads them from a
        /// separate "selling" object that the input has to provide.
        /// </summary>
        public override JSONObject ConvertToJSON()
        {
            JSONObject obj = new JSONObject();

            obj.AddField(JSONStringGUID    , ID.ToString());
            obj.AddField(JSONStringLevel   , Level);
            obj.AddField(JSONStringStats   , _stats.ConvertToJSON());
            obj.AddField(JSONStringKind    , _kind.ToString());
            obj.AddField(JSONStringType    , _typeGear.ToString());
            obj.AddField(JSONStringRole    , _dependencyRole.ToString());
            obj.AddField(JSONStringGradation, _gradation.ToString());
            obj.AddField(JSONStringGearName, Name);

            


            return obj;
        }

        /// <summary>
        /// Most fields come from the flattened dictionary, while stats and the nested "selling"
        /// object are read from the JSON tree itself. Enum names must match members exactly. A
        /// missing key throws, and fields set before the failure keep their new values.
        /// </summary>
        public override void UpdateFromJSON(JSONObject obj)
        {
            base.UpdateFromJSON(obj);

            Dictionary<String, String> itemCommon = obj.ToDictionary();
            _kind = (GearKindEnum)Enum.Parse(typeof(GearKindEnum), itemCommon[JSONStringKind]);
            Name = itemCommon[JSONStringGearName];
            // Replaces the GUID generated by the base constructor with the stored one.
            _ID = new Guid(itemCommon[JSONStringGUID]);
            _typeGear = (GearTypeEnum)(Enum.Parse(typeof(GearTypeEnum), itemCommon[JSONStringType]));
            Level = Int32.Parse(itemCommon[JSONStringLevel]);
            _stats.UpdateFromJSON(obj[JSONStringStats]);
            _dependencyRole = (PlayerRoleEnum)Enum.Parse(typeof(PlayerRoleEnum), itemCommon[JSONStringRole]);
            _gradation = (EquipmentGradationEnum)Enum.Parse(typeof(EquipmentGradationEnum), itemCommon[JSONStringGradation]);

            var curTypeEnum = (CurrencyTypeEnum)(Enum.Parse(typeof(CurrencyTypeEnum), obj[JSONStringSelling][JSONStringSellingCurType].str));
            Int32 priceValue = Int32.Parse(obj[JSONStringSelling][JSONStringSellingPrice].ToString());

            _entityCurrency = new ItemPrice(priceValue, curTypeEnum);

        }


        #region Implementation of IBaseGear

        /// <summary>
        /// The gear group is read from the GearGroupAttribute on the item's type enum member.
        /// </summary>
        public EquipmentIdentifierStruct ToEquipmentIdentifierStruct()
        {
            var identifierStruct = new EquipmentIdentifierStruct(_dependencyRole,
                  _gradation,
                  _typeGear.GetAttribute<GearGroupAttribute>().Value,
                  _typeGear);
            return identifierStruct;
        }

        #endregion
    }
}
