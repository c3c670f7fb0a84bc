/*
 * Gear equipped by one hero, held as the same EntityGear objects found by ID in the global gear
 * repository. A slot is the GearGroupAttribute value on an item's TypeGear, and equipping through
 * UpdateGearItem swaps the slot's item with one from the player's inventory repository. The try-on
 * variant swaps items in this set only. ConvertToJSON and UpdateFromJSON share one format, an
 * array of ID strings, and the remaining methods total the equipped items into power stats, a
 * summed level or equipment identifiers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.Infrascructure.Storages.Base;
using Assets.Scripts.Extensions;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;
using UnityEngine;

namespace Assets.Scripts.AppEngine.Infrascructure.Storages
{
    public class RepositoryGearHero : BaseRepositoryServerSynced<EntityGear>, IGearSet
    {
        private readonly IHeroInfo _hero;
        private readonly IManagementMediator _mediator;
        private readonly IRepositoryGeneric<EntityGear> _repositoryGearPlayer;

        public RepositoryGearHero(IHeroInfo entityHero, IManagementMediator mediator, RepositoryGearPlayer repositoryGearPlayer)
        {
            _hero = entityHero;
            _repositoryGearPlayer = repositoryGearPlayer;
            _mediator = mediator;
        }

        /// <summary>
        /// Leaves hero, mediator and player repository null; UpdateGearItem reads the hero and the
        /// player repository, so it needs the other constructor.
        /// </summary>
        public RepositoryGearHero()
        {
        }

        public IManagementMediator Mediator
        {
            get
            {
                return _mediator;
            }
        }

        public JSONObject ConvertToJSON()
        {
            var objJson = new JSONObject(JSONObject.Type.ARRAY);
            foreach (EntityGear gear in _Collection)
            {
                objJson.Add(gear.ID.ToString());
            }
            return objJson;
        }

        public override void UpdateFromJSON(JSONObject obj)
        {
            base.UpdateFromJSON(obj);
            foreach (JSONObject jsonObj in obj.list)
            {
                // RepositoryGearGlobal must be initialised and loaded first, since its Instance
                // throws otherwise; the Guid constructor also throws on a malformed ID string.
                IRepositoryGeneric<EntityGear> repositoryGearGlobal = RepositoryGearGlobal.Instance;
                EntityGear gearName = repositoryGearGlobal.GetItemById(new Guid(jsonObj.str));
                if (gearName == null)
                {
                    Debug.LogError("There is no Gear item in global gear storage with id=" +
                                   jsonObj.str);
                    continue;
                }
                // The object from the global repository is added itself, not a copy.
                _Collection.Add(gearName);
            }
        }

        public IEnumerable<EntityGear> AsEnumebable()
        {
            return GetAll();
        }

        public StructGamePowerStats GetAllItemsPowerStats()
        {
            if (_Collection == null)
            {
                throw new UnityException("Collection of hero  gear is null.");
            }

            var powerStatAllItems = new StructGamePowerStats();

            // Starts from a default StructGamePowerStats and adds each item's Stats with the
            // struct's + operator; an empty set yields the default.
            return _Collection.Aggregate(powerStatAllItems, (current, gear) => current + gear.Stats);
        }

        public void UpdateGearItem(IGearInfo newInfo)
        {
            if (newInfo == null)
            {
                throw new UnityException("New gear item for replace operation is null");
            }
            // Example: a level 5 hero rejects a level 6 item, and any item whose role differs;
            // both cases only log a warning and change nothing.
            if (newInfo.Level > _hero.Level || newInfo.DependencyRole != _hero.Role)
            {
                Debug.LogWarning("Cant equp gear with higher level or different role.");
                return;
            }

            GearSlotTypeEnum typeEnum = newInfo.TypeGear.GetAttribute<GearGroupAttribute>().Value;
            // The item already in this slot goes back to the player's inventory before it leaves
            // the hero.
            IUniqueID equippedGear = Get(typeEnum) as IUniqueID;
            if (equippedGear != null)
            {
                _repositoryGearPlayer.Add((EntityGear)equippedGear);
                RemoveById(equippedGear.ID);
            }

            // The new item leaves the inventory by ID; newInfo must be an EntityGear, or these
            // casts throw.
            _repositoryGearPlayer.RemoveById(((IUniqueID)newInfo).ID);
            Add((EntityGear)newInfo);
        }

        public void UpdateGearItemTryOnMode(IGearInfo newInfo)
        {
            // Unlike UpdateGearItem, no level or role check is made and the player's inventory is
            // not touched.
            if (newInfo == null)
            {
                throw new UnityException("New gear item for replace operation is null");
            }

            GearSlotTypeEnum typeEnum = newInfo.TypeGear.GetAttribute<GearGroupAttribute>().Value;
            IGearInfo currentGear = Get(typeEnum);
            if (currentGear != null)
            {
                Remove((EntityGear)currentGear);
            }

            Add((EntityGear)newInfo);
        }

        public IGearInfo Get(GearSlotTypeEnum typeEnum)
        {
            // Returns the first item in the slot, or null when the slot is empty.
            return _Collection.FirstOrDefault(f => f.TypeGear.GetAttribute<GearGroupAttribute>().Value == typeEnum);
        }

        public int GetLevelTotal()
        {
            var sum = 0;
            foreach (EntityGear gear in _Collection)
            {
                // Example: items of levels 3 and 4 give 7; an empty set gives 0.
                sum += gear.Level;
            }
            return sum;
        }

        public List<EquipmentIdentifierStruct> ToEquipmentIdentifierStructCollection()
        {
            if (_Collection == null)
            {
                throw new UnityException("Collection of hero global gear is null.");
            }

            return _Collection.Select(entityGear => entityGear.ToEquipmentIdentifierStruct()).ToList();
        }
    }
}
