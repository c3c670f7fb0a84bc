/*
 * Opens a level and maps level numbers to stored files. LoadLevel records the chosen level,
 * location and start type in GameData and updates progress. It then builds GameData.LevelInfo from
 * the level file plus the shared GlobalSpecifications file, and only after that navigates to the
 * game scene. The static helpers turn a number into a path under Levels/ and read, save or delete
 * that file through FileExtensions, in local storage or the cache. Numbers 1 to 80 are levels,
 * while 81 and 82 are the two shared XML files.
 */
using System;
using System.IO;

using Assets.Scripts.Game.Managers;
using Assets.Scripts.GUI.Map;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels;
using Assets.Scripts.Levels.LevelConfig.Custom;
using Assets.Scripts.Levels.Progress;
using Assets.Scripts.Navigation;
using Assets.Scripts.Navigation.Scenes.Game;
using Assets.Scripts.Server.Requests;
using Assets.Scripts.Shared;

using UnityEngine;

namespace Assets.Scripts.Server.Levels
{
    public class LevelsLoader
    {
        private static LevelsLoader _instance;
        /// <summary>
        /// Holds the UpdateManager component during LoadLevel and is null once that call returns.
        /// </summary>
        private ICoroutine _helperCoroutine;

        private LevelsLoader()
        {
        }

        public static LevelsLoader Instance
        {
            get
            {
                // Created on first access and reused after that; the private constructor means no
                // other instance can be made.
                return _instance ?? (_instance = new LevelsLoader());
            }
        }

        public void LoadLevel(LevelNumber levelNumber, LocationTypeEnum location, LevelStartType levelStartType)
        {
            GameData.LevelNumber = levelNumber;
            GameData.LocationType = location;
            GameData.LevelStartType = levelStartType;

            // Progress and level info are prepared before Navigate, so GameData already holds them
            // when the scene switch is requested.
            LevelsProgressStorage.Instance.Update(levelNumber);
            InitializeLevelInfo(levelNumber);

            if (_helperCoroutine == null)
            {
                // Concatenating the Type gives its full name followed by update_manager, e.g.
                // Assets.Scripts.Server.Levels.LevelsLoaderupdate_manager.
                _helperCoroutine = new GameObject(GetType() + "update_manager").AddComponent<UpdateManager>();
            }

            NavigationService.Navigate(new GameNavigationArgs(levelNumber));
            _helperCoroutine = null;
        }

        /// <summary>
        /// Reads the level file for levelNumber.RealNumber and the GlobalSpecifications file as
        /// text, and hands both builders to GameData.LevelInfo.LoadFromXml. Any exception from
        /// reading, parsing or loading is only logged, so LoadLevel still navigates afterwards.
        /// </summary>
        public static void InitializeLevelInfo(LevelNumber levelNumber)
        {
            try
            {
                var levelConfig = new LevelXmlBuilder("Level");
                var globalSpecifications = new CustomConfigXmlBuilder("GlobalSpecifications");
                levelConfig.TryLoadFromText(GetLevelDataFromLocalStorageAsText(levelNumber.RealNumber));
                globalSpecifications.TryLoadFromText(GetGlobalSpecipicationsDataFromLocalStorage());

                GameData.LevelInfo.LoadFromXml(levelConfig, globalSpecifications, false);
            }
            catch (Exception ex)
            {
                Debug.Log(string.Format("LevelInfo.Loading {0}", ex));
            }
        }

        #region File names and extentions
        /// <summary>
        /// Levels up to 80 get a three-digit zero-padded suffix, e.g. 7 gives Level_007. 81 and 82
        /// name the shared files, and anything above 82 gives an empty string.
        /// </summary>
        public static string LevelNameByNum(int levelNumber)
        {
            const string levelPrefix = "Level_";

            return levelNumber <= 80 ? string.Format("{0}{1:000}", levelPrefix, levelNumber) :

                   levelNumber == 81 ? "GlobalSpecifications" :

                   levelNumber == 82 ? "GlobalLevelOptions" : string.Empty;
        }

        /// <summary>
        /// Matches LevelNameByNum: .EQLevel up to 80, .xml for 81 and 82, and empty above.
        /// </summary>
        public static string LevelExtByNum(int levelNumber)
        {
            return levelNumber <= 80 ? ".EQLevel" :

                   levelNumber == 81 ? ".xml" :

                   levelNumber == 82 ? ".xml" : string.Empty;
        }

        /// <summary>
        /// Reverses LevelNameByNum for level files: Level_007 becomes 007 and parses to 7. A name
        /// with no numeric remainder, such as GlobalSpecifications, makes int.Parse throw
        /// FormatException.
        /// </summary>
        public static int LevelNumByName(string levelName)
        {
            return int.Parse(levelName.Replace("Level_", string.Empty));
        }
        #endregion

        #region Path's of levels
        /// <summary>
        /// Returns a relative path without an extension, e.g. 12 gives Levels/Level_012; callers
        /// pass the extension separately.
        /// </summary>
        public static string GetLevelPathWoExt(int levelNumber)
        {
            return "Levels/" + LevelNameByNum(levelNumber);
        }
        #endregion

        #region Read info from levels data sources
        #region Local storage
        /// <summary>
        /// Both existence checks use the .EQLevel form of the path, whatever the number.
        /// </summary>
        public static bool LevelExistInLocalStorage(int levelNumber)
        {
            return FileExtensions.DataExistsInLocalStorage(GetLevelPathWoExt(levelNumber), ".EQLevel");
        }

        public static bool LevelExistInCache(int levelNumber)
        {
            return FileExtensions.DataExistsInCache(GetLevelPathWoExt(levelNumber), ".EQLevel");
        }

        #region GetFromLocalStorage
        /// <summary>
        /// Builds the same path that GetLevelPathWoExt(81) would and reads
        /// Levels/GlobalSpecifications.xml as text.
        /// </summary>
        public static string GetGlobalSpecipicationsDataFromLocalStorage()
        {
            var levelPathWoExt = "Levels/" + LevelNameByNum(81);
            return FileExtensions.TextFromLocalStorage(levelPathWoExt, LevelExtByNum(81), false);
        }

        public static string GetLevelDataFromLocalStorageAsText(int levelNumber)
        {
            return FileExtensions.TextFromLocalStorage(GetLevelPathWoExt(levelNumber), ".EQLevel", false);
        }

        public static byte[] GetLevelDataFromLocalStorageAsBytes(int levelNumber)
        {
            return FileExtensions.BytesFromLocalStarage(GetLevelPathWoExt(levelNumber), ".EQLevel", false);
        }
        #endregion
        #endregion

        #region Cache
        public static byte[] GetLevelDataFromCacheAsBytes(int levelNumber)
        {
            return FileExtensions.BytesFromCache(GetLevelPathWoExt(levelNumber), ".EQLevel");
        }

        #region SaveToCache
        /// <summary>
        /// Unlike the readers, this takes the extension from LevelExtByNum, so 81 and 82 are saved
        /// as .xml.
        /// </summary>
        public static void SaveLevelDataToCache(int levelNumber, string data)
        {
            FileExtensions.TextToCache(GetLevelPathWoExt(levelNumber), LevelExtByNum(levelNumber), data);
        }
        #endregion

        #region Delete
        public static void DeleteLevelFromCache(int levelNumber)
        {
            var deleted = FileExtensions.DeleteFromCache(GetLevelPathWoExt(levelNumber), ".EQLevel");
            // Logs only when DeleteFromCache reports a deletion.
            if (deleted)
            {
                Debug.Log("Old level deleted from cache folder: " + levelNumber);
            }
        }
        #endregion
        #endregion

        #region Resources
        /// <summary>
        /// LevelsUpdater hashes these raw bytes for its slots 80 and 81.
        /// </summary>
        public static byte[] GetGlobalSpecificationsFromLocalStorageAsBytes()
        {
            return FileExtensions.BytesFromLocalStarage("Levels/" + LevelNameByNum(81), ".xml", false);
        }
        
        public static byte[] GetGlobalLevelOptionsFromLocalStorageAsBytes()
        {
            return FileExtensions.BytesFromLocalStarage("Levels/" + LevelNameByNum(82), ".xml", false);
        }
        #endregion
        #endregion
    }
}
