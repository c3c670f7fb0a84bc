/*
 * The first scene's class: it creates the game's services, which live across scenes, in the order
 * their constructors need, has them load their data (and check the shared data with the server; the
 * player's own gear, heroes and level progress are merged with the server's copy once signed in),
 * then opens the map.
 */
using System.Collections.Generic;
using Assets.Scripts.AppEngine.Helpers;
using Assets.Scripts.AppEngine.Infrascructure.Balance;
using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.AppEngine.Infrascructure.User;
using Assets.Scripts.AppEngine.PlatformServices;
using Assets.Scripts.Audio;
using Assets.Scripts.Configuration;
using Assets.Scripts.InApps;
using Assets.Scripts.Levels;
using Assets.Scripts.Levels.Progress;
using Assets.Scripts.Navigation.Scenes.Map;
using Assets.Scripts.Server;
using Assets.Scripts.Server.Levels;
using Assets.Scripts.Server.Store;

using UnityEngine;

namespace Assets.Scripts.Navigation.Scenes.Main
{
    internal class AppDelegate : MonoBehaviour
    {
        protected void Awake()
        {
            // Keeps this object alive through Application.LoadLevel, so OnApplicationQuit still
            // runs after the map and game scenes replace the first scene.
            DontDestroyOnLoad(gameObject);
        }

        /// <summary>
        /// The order matters: each service is created before any later service that takes it.
        /// </summary>
        protected void Start()
        {
            Strings.InitResources();
            var platformServices = AppEngine.PlatformServices.PlatformServices.InitInstance();
            AppEngine.PlatformServices.PlatformServices.Instance.AppodealActivate();
            var userProfile = UserProfileManager.InitInstance();
            // Needs the platform services and user profile created just above, so it must come
            // after them.
            AnalyticsServices.InitInstance(platformServices, ServerTools.Instance, userProfile);

            // Each repository is built on the one before, so global gear comes first, then player
            // gear, then heroes.
            var gearGlobal = RepositoryGearGlobal.InitInstance();
            var gearPlayer = RepositoryGearPlayer.InitInstance(gearGlobal);
            var heroes = RepositoryHeroes.InitInstance(gearPlayer);
            // All three load their client data before HelperDataSync.SyncAllGearableRepositories
            // runs, so it works on loaded data.
            gearGlobal.Synchronizer.LoadFromClient();
            gearPlayer.Synchronizer.LoadFromClient();
            heroes.Synchronizer.LoadFromClient();
            HelperDataSync.SyncAllGearableRepositories();
            var balance = GameBalanceManager.InitInstance();
            balance.LoadAllFromClient();

            LevelsProgressStorage.InitInstance();
            EnergyRestoreTimer.InitInstance();
            // The purchase storage takes the global gear repository, so it must come after that
            // repository exists.
            InAppsManager.InitInstance(PurchaseStorage.InitInstance(gearGlobal));
            LevelsUpdater.InitInstance();

            gearGlobal.Synchronizer.MakeCheckRequestToServer();
            balance.MakeAllCheckRequestToServer();
            // Subscribed before the sign-in handler below sends the get-all requests, so their
            // replies are merged into the repositories.
            gearPlayer.Synchronizer.DataGetRequestCompleted += (sender, e) => gearPlayer.Sync(e.SomeObject);
            heroes.Synchronizer.DataGetRequestCompleted += (sender, e) => heroes.Sync(e.SomeObject);
            // Runs on each authorization: player gear, heroes and level progress are fetched again
            // for the signed-in user.
            ServerTools.Instance.AuthorizationCompleted += () =>
            {
                gearPlayer.Synchronizer.MakeGetAllRequestToServerAuth();
                heroes.Synchronizer.MakeGetAllRequestToServerAuth();
                var progressRequest = new ProgressRequest(new List<int>(), false);
                // The lambda captures progressRequest so it can read its Data once the request
                // completes.
                progressRequest.Completed += (sender, e) => LevelsProgressStorage.Instance.Synchronize(progressRequest.Data);
                progressRequest.RunAsync();
            };

            SoundManager.Instance.LoadSettings();
            SoundManager.Instance.InitComponentsWithSettings();

            AnalyticsServices.Instance.RegisterAppLaunched();
            // Comes last, once every service the map uses exists.
            NavigationService.Navigate(new MapNavigationArgs(GameData.LevelNumber));
        }

        protected void OnApplicationQuit()
        {
            AnalyticsServices.Instance.RegisterApplicationQuit();
        }
    }
}
