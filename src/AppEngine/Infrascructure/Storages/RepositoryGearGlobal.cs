/*
 * Singleton list of gear entities, filled from a JSON array and synced under the "glob" key
 * through the cache-file path of DataSynchronizer. InitInstance must run before Instance, which
 * throws otherwise; RepositoryGearHero resolves its stored IDs against this list.
 */
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.AppEngine.Infrascructure.Storages.Base;
using Assets.Scripts.Extensions;
using Assets.Scripts.GUI;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.AppEngine.Infrascructure.Storages
{
    public class RepositoryGearGlobal : BaseRepositoryServerSynced<EntityGear>
    {
        private static RepositoryGearGlobal _instance;

        private RepositoryGearGlobal()
        {
            _Synchronizer = new DataSynchronizer("glob", this);
        }

        public static RepositoryGearGlobal Instance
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

        public override void UpdateFromJSON(JSONObject obj)
        {
            base.UpdateFromJSON(obj);
            foreach (JSONObject jsonObj in obj.list)
            {
                EntityGear gearFromJson = new EntityGear();
                gearFromJson.UpdateFromJSON(jsonObj);
                // The lookup key combines role, gradation, slot group (the GearGroupAttribute
                // value on TypeGear) and type; an item whose key has no texture URI is skipped
                // without a log, so only gear with a texture is kept.
                EquipmentIdentifierStruct id = new EquipmentIdentifierStruct(gearFromJson.DependencyRole, gearFromJson.Gradation, gearFromJson.TypeGear.GetAttribute<GearGroupAttribute>().Value, gearFromJson.TypeGear);
                if (UiConstants.GetTextureUriByEquipmentId(id) != null)
                {
                    _Collection.Add(gearFromJson);
                }
            }
        }

        public static RepositoryGearGlobal InitInstance()
        {
            // Each call replaces any previous instance with a new, empty one.
            _instance = new RepositoryGearGlobal();
            return _instance;
        }
    }
}
