/*
 * Keeps the player's heroes as a process-wide singleton that is built by InitInstance and read
 * through Instance. It serialises heroes to and from JSON arrays. Sync merges the locally stored
 * hero list with the server's list. The constructor creates one mediator and hands it to the
 * puzzle object storage and to every EntityHero the class builds. It then wires a DataSynchronizer
 * whose client-load callback picks the current hero from the role saved under "current_hero".
 * ConvertToJSON writes that role back, and Sync re-resolves the current hero after rebuilding the
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.AppEngine.Helpers;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.Infrascructure.Storages.Base;
using Assets.Scripts.AppEngine.UserFileSystem;
using Assets.Scripts.Game;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;
using UnityEngine;

namespace Assets.Scripts.AppEngine.Infrascructure.Storages
{
    public sealed class RepositoryHeroes : BaseRepositoryServerSynced<EntityHero>, IServiceHeroes, IJsonConvertible
    {
        private readonly IManagementMediator _mediator;
        private readonly RepositoryGearPlayer _repositoryGearPlayer;

        private EntityHero _currentHero;

        /// <summary>
        /// Set only by InitInstance; each call replaces the previous repository.
        /// </summary>
        private static RepositoryHeroes _instance;


        private RepositoryHeroes(RepositoryGearPlayer gearPlayer)
        {
            _StrPathLocal = null;
            _repositoryGearPlayer = gearPlayer;
            // Shared by every EntityHero created in this class and by the puzzle object storage,
            // so they all talk through one mediator.
            _mediator = new ManagementMediator();
            InitObjectStorage();
            //init synchronizer
            _Synchronizer = new DataSynchronizer("chars", this, "hero_storage");
            // The current hero can only be chosen after local data has filled the collection, so
            // it is resolved in this callback.
            _Synchronizer.DataLoadedFromClient += OnDataLoadedFromClient;
        }

        public IManagementMediator Mediator
        {
            get { return _mediator; }
        }

        public JSONObject ConvertToJSON()
        {
            JSONObject rootObject = new JSONObject(JSONObject.Type.ARRAY);
            foreach (var entityHero in _Collection)
            {
                rootObject.Add(entityHero.ConvertToJSON());
            }
            // Serialising has a side effect: it saves the current hero's role, which
            // OnDataLoadedFromClient reads back on the next load. _currentHero must be set before
            // this call.
            PlayerPrefsHelper.SetString("current_hero", _currentHero.Role.ToString());

            return rootObject;
        }

        public override void UpdateFromJSON(JSONObject obj)
        {
            base.UpdateFromJSON(obj);
            if (obj != null)
            {
                // Each array element becomes a new EntityHero appended to _Collection. A null obj
                // gets only the base update.
                foreach (var jsonObject in obj.list) //get all related heroes
                {
                    var entityHero = new EntityHero(_mediator, _repositoryGearPlayer);
                    entityHero.UpdateFromJSON(jsonObject);
                    _Collection.Add(entityHero);
                }
            }
        }

        public static IServiceHeroes Instance
        {
            get
            {
                // Logs a warning but still returns null when InitInstance has not run yet.
                if (_instance == null)
                {
                    Debug.LogWarning(Shared.ErrorMessages.ErrorNullInstance);
                }
                return _instance;
            }
        }

        /// <summary>
        /// Rebuilds the collection by merging the local list with the server list hero by hero,
        /// keyed on Role. For each role it keeps the higher xp and the better-rated gear. Finally
        /// it re-points the current hero and asks HelperDataSync to push the result.
        /// </summary>
        public void Sync(JSONObject objFromServer)
        {
            base.UpdateFromJSON(objFromServer);
            var listHeroesClient = new List<EntityHero>();
            var heroClient = PlayerPrefsHelper.GetJSONObject("hero_storage");
            foreach (var jsonObject in heroClient.list)
            {
                var entityHero = new EntityHero(_mediator, _repositoryGearPlayer);
                entityHero.UpdateFromJSON(jsonObject);
                listHeroesClient.Add(entityHero);
            }
            var listHeroesServer = new List<EntityHero>();
            try
            {
                foreach (var jsonObject in objFromServer.list)
                {
                    var newHero = new EntityHero(_mediator, _repositoryGearPlayer);
                    newHero.UpdateFromJSON(jsonObject);
                    listHeroesServer.Add(newHero);
                }
            }
            catch (Exception)
            {
                // If any server entry fails to parse, the server data is dropped entirely and only
                // the client heroes are kept. In that branch the current hero is not looked up
                // again.
                Debug.LogError("repository hero error in get from server data");
                _Collection.AddRange(listHeroesClient);
                Assets.Scripts.AppEngine.Helpers.HelperDataSync.SyncRepositoryHero();
                return;
            }

            for (int i = 0; i < listHeroesClient.Count; i++)
            {
                // Heroes are matched only by Role. A client hero with no server counterpart is
                // kept as it is.
                var otherHero = listHeroesServer.FirstOrDefault(f => f.Role == listHeroesClient[i].Role);
                if (otherHero == null)
                {
                    Debug.LogWarning("Related hero does not exist on server");
                    _Collection.Add(listHeroesClient[i]);
                    continue;
                }
                var currentHero = listHeroesClient[i];
                var otherIndex = listHeroesServer.IndexOf(otherHero);
                var newHero = new EntityHero(_mediator, _repositoryGearPlayer);
                JSONObject jsonObject = new JSONObject(JSONObject.Type.OBJECT);
                // Takes the larger xp. For example, client 120 against server 90 gives 120. On a
                // tie the server value is used, which is the same number.
                var xpForHero = currentHero.Xp > listHeroesServer[otherIndex].Xp
                    ? currentHero.Xp
                    : listHeroesServer[otherIndex].Xp;
                jsonObject.AddField("xp", xpForHero);
                jsonObject.AddField("role", currentHero.Role.ToString());
                jsonObject.AddField("name", currentHero.Name);

                var clientGearCoeff = HelperDataSync.GetEvaluatedCoeffForGearCollection(currentHero.GearSet.AsEnumebable());
                var serverGearCoeff = HelperDataSync.GetEvaluatedCoeffForGearCollection(otherHero.GearSet.AsEnumebable());
                // The client gear wins only when its evaluated coefficient is strictly greater, so
                // ties go to the server gear.
                IGearSet gearSet = clientGearCoeff > serverGearCoeff
                    ? currentHero.GearSet
                    : otherHero.GearSet;
                // The chosen gear set must actually be a RepositoryGearHero, or this cast throws.
                jsonObject.AddField("gear",
                    ((RepositoryGearHero)gearSet).ConvertToJSON());
                newHero.UpdateFromJSON(jsonObject);
                _Collection.Add(newHero);

            }
            foreach (var serverHero in listHeroesServer)
            {
                // Adds heroes that exist only on the server, so no role from either side is lost.
                if (listHeroesClient.All(c => c.Role != serverHero.Role))
                    _Collection.Add(serverHero);
            }
            // The collection now holds new objects, so the current hero is found again by its
            // previous role.
            var roleBefore = _currentHero.Role;
            _currentHero = Get(f => f.Role == roleBefore);
            Debug.Log("currenthero=" + _currentHero);
            Assets.Scripts.AppEngine.Helpers.HelperDataSync.SyncRepositoryHero();
        }

        private void OnDataLoadedFromClient()
        {
            PlayerRoleEnum roleCurrentHero;
            try
            {
                // Any failure here, such as a missing key or an unknown role name, falls back to
                // MainRoleWarrior.
                roleCurrentHero =
                    (PlayerRoleEnum)
                        Enum.Parse(typeof(PlayerRoleEnum), PlayerPrefsHelper.GetString("current_hero"));
            }
            catch (Exception)
            {
                roleCurrentHero = PlayerRoleEnum.MainRoleWarrior;
            }

            _currentHero = Get(f => f.Role == roleCurrentHero);
        }

        /// <summary>
        /// Must run before Instance is used. It builds the synchronizer and the shared object
        /// storage as part of construction.
        /// </summary>
        public static RepositoryHeroes InitInstance(RepositoryGearPlayer gearPlayerShared)
        {
            _instance = new RepositoryHeroes(gearPlayerShared);
            return _instance;
        }


        public void InitObjectStorage()
        {
            ObjectsStorage<PuzzleGameObject>.InitInstance(_mediator);
        }

        public IHeroInfo CurrentHero
        {
            get { return _currentHero; }
        }
    }
}
