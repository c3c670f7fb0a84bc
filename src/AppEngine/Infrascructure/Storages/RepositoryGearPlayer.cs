/*
 * Singleton list of the player's gear, stored as ID strings and resolved against the global gear
 * repository passed to InitInstance. Offline loads go through PlayerPrefs under "p_gear_storage".
 * Sync reconciles that local list with a server reply by keeping whichever list HelperDataSync
 * rates higher, then drops items recorded by AddSelledGear and items the current hero has
 * equipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.AppEngine.Helpers;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.AppEngine.Infrascructure.Storages.Base;
using Assets.Scripts.AppEngine.UserFileSystem;
using Assets.Scripts.Extensions;
using Assets.Scripts.GUI;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using Assets.Scripts.UserFileSystem;
using UnityEngine;

namespace Assets.Scripts.AppEngine.Infrascructure.Storages
{
    public class RepositoryGearPlayer : BaseRepositoryServerSynced<EntityGear>, IJsonConvertible
    {
        /// <summary>
        /// Sold items waiting to be removed at the next Sync, which empties this list afterwards.
        /// </summary>
        private readonly List<EntityGear> _listSelledGear;
        private readonly IRepositoryGeneric<EntityGear> _repositoryGearGlobal;
        private static RepositoryGearPlayer _instance;

        private RepositoryGearPlayer(IRepositoryGeneric<EntityGear> repositoryGearGlobal)
            : base()
        {
            _listSelledGear = new List<EntityGear>();
            _repositoryGearGlobal = repositoryGearGlobal;
            // Giving a PlayerPrefs key routes LoadFromClient to PlayerPrefs and resources instead
            // of a cache file.
            _Synchronizer = new DataSynchronizer("player", this, "p_gear_storage");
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

        private void RemoveExtraGear(IEnumerable<EntityGear> collectionToCompare)
        {
            foreach (EntityGear gear in collectionToCompare)
            {
                // Contains matches by equality while RemoveById removes the first item with the
                // same ID, so each listed entry removes at most one item.
                if (_Collection.Contains(gear))
                {
                    RemoveById(gear.ID);
                }
            }
        }

        public void AddSelledGear(EntityGear gear)
        {
            _listSelledGear.Add(gear);
        }

        public override void UpdateFromJSON(JSONObject obj)
        {
            base.UpdateFromJSON(obj);
            List<EntityGear> gearCollection;
            CreateGearCollectionByJsonIds(obj, out gearCollection);
            // The field gets a new list, so enumerables obtained earlier from GetAll or GetMany
            // still point at the old one.
            _Collection = gearCollection;
        }

        private void CreateGearCollectionByJsonIds(JSONObject obj,out List<EntityGear> collectionGear)
        {
            collectionGear = new List<EntityGear>();
            foreach (JSONObject jsonObj in obj.list)
            {
                // Unknown IDs are logged and skipped; a malformed ID string makes the Guid
                // constructor throw, and the caller sees that exception.
                EntityGear gearName = _repositoryGearGlobal.GetItemById(new Guid(jsonObj.str));
                if (gearName == null)
                {
                    Debug.LogError("There is no Gear item in global gear storage with id=" +
                                   jsonObj.str);
                    continue;
                }
                collectionGear.Add(gearName);
            }
        }

        public static RepositoryGearPlayer Instance
        {
            get
            {
                if (_instance == null)
                {
                    throw new UnityException(ErrorMessages.ErrorNullInstance);
                }

                return _instance;
            }
        }

        public void Sync(JSONObject objFromServer)
        {
            // Calls the base validation and clear, not this class's override, so the collection
            // stays empty until a source is chosen below.
            base.UpdateFromJSON(objFromServer);
            var localJson = PlayerPrefsHelper.GetJSONObject("p_gear_storage");
            if (localJson == null)
            {
                throw new UnityException("Player gear json obj is null");
            }
            List<EntityGear> objFromClientRepos;
            // Built outside the try, so a failure resolving local IDs propagates out of Sync.
            CreateGearCollectionByJsonIds(localJson, out objFromClientRepos);
            List<EntityGear> objFromServerRepos;
            try
            {
                CreateGearCollectionByJsonIds(objFromServer, out objFromServerRepos);
            }
            catch (Exception ex)
            {
                Debug.LogError("Error sync. " + ex.GetType().Name + "  ," + GetType());
                // If the server reply cannot be resolved, local gear is used and the sold-item and
                // equipped-gear removal below is skipped.
                _Collection.AddRange(objFromClientRepos);
                return;
            }
            var eval1 = HelperDataSync.GetEvaluatedCoeffForGearCollection(objFromClientRepos);
            var eval2 = HelperDataSync.GetEvaluatedCoeffForGearCollection(objFromServerRepos);
            // Local data wins only when it rates strictly higher; on a tie the server list is
            // taken.
            if (eval1 > eval2)
            {
                Debug.Log("add player gear from CLIENT to collection");
                _Collection.AddRange(objFromClientRepos);
            }
            else
            {
                Debug.Log("add player gear from SERVER to collection");
                _Collection.AddRange(objFromServerRepos);
            }

            RemoveExtraGear(_listSelledGear);
            _listSelledGear.Clear();
            // Needs RepositoryHeroes to have a current hero; items that hero wears are removed
            // from this list.
            RemoveExtraGear(RepositoryHeroes.Instance.CurrentHero.GearSet.AsEnumebable());
            HelperDataSync.SyncRepositoryGearPlayer();
        }

        public static RepositoryGearPlayer InitInstance(IRepositoryGeneric<EntityGear> storageGlobalGear)
        {
            _instance = new RepositoryGearPlayer(storageGlobalGear);
            return _instance;
        }
    }
}
