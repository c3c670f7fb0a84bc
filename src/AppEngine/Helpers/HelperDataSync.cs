/*
 * Saves the player's repositories (heroes with their gear, the player's gear) to player prefs, where
 * their synchronizers load them from, and, signed in, to the server; and scores a gear collection
 * so that two versions of it can be compared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.AppEngine.UserFileSystem;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Server;

namespace Assets.Scripts.AppEngine.Helpers
{
    public static class HelperDataSync
    {
        // The player prefs keys the repositories' synchronizers load from.
        private const String StrPPKeyHeroes = "hero_storage";
        private const String StrPPKeyGearPlayer = "p_gear_storage";

        /// <summary>
        /// Saves all heroes, their equipped gear and the current hero.
        /// </summary>
        public static void SyncRepositoryHero()
        {
            var repositoryHeroes = (RepositoryHeroes)RepositoryHeroes.Instance;

            PlayerPrefsHelper.BeginUpdate();
            PlayerPrefsHelper.SetString(StrPPKeyHeroes, repositoryHeroes.ConvertToJSON().ToString());
            PlayerPrefsHelper.EndUpdate();
            SendToServer(repositoryHeroes);
        }

        /// <summary>
        /// Saves the gear the player owns but does not wear.
        /// </summary>
        public static void SyncRepositoryGearPlayer()
        {
            PlayerPrefsHelper.SetString(StrPPKeyGearPlayer, RepositoryGearPlayer.Instance.ConvertToJSON().ToString());
            SendToServer(RepositoryGearPlayer.Instance);
        }

        /// <summary>
        /// Signed in, the server's copy of the repository becomes the saved one; only once the
        /// authorization is completed, on which the server's copy is fetched and merged first.
        /// </summary>
        private static void SendToServer(IDataSynchronizable repository)
        {
            if (ServerTools.Instance.IsLogged && ServerTools.Instance.IsAuthorizationCompleted)
            {
                repository.Synchronizer.MakeResetRequestToServer();
            }
        }

        /// <summary>
        /// Saves every repository that holds gear, together: the player's gear and the heroes.
        /// </summary>
        public static void SyncAllGearableRepositories()
        {
            PlayerPrefsHelper.BeginUpdate();
            SyncRepositoryGearPlayer();
            SyncRepositoryHero();
            PlayerPrefsHelper.EndUpdate();
        }

        /// <summary>
        /// The worth of a gear collection: the sum of its items' levels.
        /// </summary>
        public static Single GetEvaluatedCoeffForGearCollection(IEnumerable<EntityGear> gearCollection)
        {
            return gearCollection.Sum(gear => (Single)gear.Level);
        }
    }
}
