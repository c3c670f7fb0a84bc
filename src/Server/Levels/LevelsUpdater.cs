/*
 * Keeps a fingerprint for every stored level and shared file and uses it to keep the level cache
 * in step with the server. Construction fills all 82 Hashes slots synchronously, then starts two
 * requests. One returns the level indices to keep, and the rest are deleted from the cache. The
 * other returns levels to download, which are queued. Downloads run one at a time: each finished
 * or failed request starts the next, and each saved level replaces its slot in Hashes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

using Assets.Scripts.Levels.LevelConfig.Custom;
using Assets.Scripts.Server.Requests;
using Assets.Scripts.Shared;

using UnityEngine;

namespace Assets.Scripts.Server.Levels
{
    internal class LevelsUpdater
    {
        /// <summary>
        /// Only one LevelRequest runs at a time; DownloadNext replaces it once IsBusy is false.
        /// </summary>
        private LevelRequest _levelRequest;
        private CheckLevelsRequest _levelsCheckRequest;
        private ExistingLevelsRequest _existingLevelsRequest;
        /// <summary>
        /// Pending downloads. Each check result replaces the whole queue, and DownloadNext drains
        /// it.
        /// </summary>
        private Queue<LevelUpdateInfo> _updateInfo;

        private static LevelsUpdater _instance;

        private LevelsUpdater()
        {
            Init();
        }

        /// <summary>
        /// Slot i holds the uppercase hex SHA-1 of stored number i + 1, or an empty string when the
        /// file is missing or unreadable.
        /// </summary>
        public string[] Hashes { get; private set; }

        /// <summary>
        /// Later calls do nothing, so hashing and the two server requests start only once.
        /// </summary>
        public static void InitInstance()
        {
            if (_instance == null)
            {
                _instance = new LevelsUpdater();
            }
        }

        private void Init()
        {
            // 82 slots: 80 levels, then the two shared files at indices 80 and 81.
            Hashes = new string[82];
            LoadAndCheckHashes();
        }

        /// <summary>
        /// LoadHash also runs for indices 80 and 81 against .EQLevel paths; OnHasheLoaded then
        /// overwrites those two slots with the .xml hashes.
        /// </summary>
        private void LoadAndCheckHashes()
        {
            for (var levelIndex = 0; levelIndex < Hashes.Length; levelIndex++)
            {
                LoadHash(levelIndex);
            }
            OnHasheLoaded();
        }

        public void LoadAndCheckHashesAsync()
        {
            Request.UnityHelper.StartCoroutine(LoadAndCheckHashesCoroutine());
        }

        /// <summary>
        /// Hashes one slot per frame by yielding null between reads, which spreads the file work
        /// over 82 frames before the requests start.
        /// </summary>
        private IEnumerator LoadAndCheckHashesCoroutine()
        {
            var levelIndex = 0;

            while (levelIndex < Hashes.Length)
            {
                LoadHash(levelIndex);
                yield return null;
                levelIndex++;
            }

            OnHasheLoaded();
        }

        private void OnHasheLoaded()
        {
            LoadHashForGlobalSpecifications();
            LoadHashForGlobalLevelOptions();

            _existingLevelsRequest = new ExistingLevelsRequest(this);
            _existingLevelsRequest.Completed += ExistingLevelsRequest_Completed;
            Request.UnityHelper.StartCoroutine(_existingLevelsRequest.WaitAndRun());

            _levelsCheckRequest = new CheckLevelsRequest(this);
            _levelsCheckRequest.Completed += CheckRequest_UpdateInfoReady;
            Request.UnityHelper.StartCoroutine(_levelsCheckRequest.WaitAndRun());
        }

        #region HeshSum cheker
        /// <summary>
        /// Starts a new check only when neither request is busy and no downloads are still queued.
        /// Otherwise it returns and lets the running work finish.
        /// </summary>
        public void UpdateLevels()
        {
            if (_levelsCheckRequest.IsBusy || (_levelRequest != null && _levelRequest.IsBusy))
            {
                return;
            }

            if (_updateInfo != null && _updateInfo.Count > 0)
            {
                return;
            }

            _levelsCheckRequest.RunAsync();
        }

        /// <summary>
        /// levelIndex is zero-based, so the file is saved as number levelIndex + 1. The new hash is
        /// computed over the UTF-8 bytes of the received text.
        /// </summary>
        private void UpdateLevel(int levelIndex, string levelData)
        {
            LevelsLoader.SaveLevelDataToCache(levelIndex + 1, levelData);

            var data = Encoding.UTF8.GetBytes(levelData);

            var oldHashSum = Hashes[levelIndex];
            Hashes[levelIndex] = CalcHash(data);
            var newHashSum = Hashes[levelIndex];

            UnityEngine.Debug.Log(string.Format("{0} {1} updated\r\nOldHashSum: {2}\r\nNewHashSum: {3}", GetType().Name, LevelsLoader.LevelNameByNum(levelIndex + 1), oldHashSum, newHashSum)); 
        }
        #endregion

        private string CalcHash(byte[] levelBytes)
        {
            // BitConverter turns the 20 hash bytes into dash-separated pairs such as 3F-A0, and
            // removing the dashes leaves 40 uppercase hex characters.
            var sha1 = new SHA1CryptoServiceProvider();
            var hash = sha1.ComputeHash(levelBytes);
            var hashSum = BitConverter.ToString(hash).Replace("-", string.Empty);
            return hashSum;
        }

        #region Load hashses
        protected void LoadHashes()
        {
            for (var levelIndex = 0; levelIndex < Hashes.Length; levelIndex++)
            {
                LoadHash(levelIndex);
            }
        }

        private void LoadHash(int levelIndex)
        {
            try
            {
                var levelNumber = levelIndex + 1;
                var levelBytes = LevelsLoader.GetLevelDataFromLocalStorageAsBytes(levelNumber);

                if (levelBytes != null)
                {
                    // Bytes that IsXmlCrypted rejects are first passed through HelperCrypt.Crypt,
                    // so the hash is taken over the converted bytes.
                    if (!XmlBuilder.IsXmlCrypted(levelBytes))
                        levelBytes = HelperCrypt.Crypt(levelBytes);

                    Hashes[levelIndex] = CalcHash(levelBytes);
                }
                else
                {
                    Hashes[levelIndex] = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // A read or crypt failure leaves an empty hash in that slot, so one bad file does
                // not stop the loop over the other slots.
                UnityEngine.Debug.LogError(string.Format("LoadHash {0} failed: {1}", levelIndex + 1, ex));
                Hashes[levelIndex] = string.Empty;
            }
        }

        private void LoadHashForGlobalSpecifications()
        {
            var globalSpecificationsData = LevelsLoader.GetGlobalSpecificationsFromLocalStorageAsBytes();
            // Hashes.Length - 2 is 80, the slot for number 81.
            var hashIndex = Hashes.Length - 2;

            if (globalSpecificationsData != null)
            {
                if (!XmlBuilder.IsXmlCrypted(globalSpecificationsData))
                    globalSpecificationsData = HelperCrypt.Crypt(globalSpecificationsData);
                Hashes[hashIndex] = CalcHash(globalSpecificationsData);
            }
            else
            {
                Hashes[hashIndex] = string.Empty;
            }
        }

        private void LoadHashForGlobalLevelOptions()
        {
            var lvlData = LevelsLoader.GetGlobalLevelOptionsFromLocalStorageAsBytes();
            // Hashes.Length - 1 is 81, the slot for number 82.
            var hashIndex = Hashes.Length - 1;

            if (lvlData != null)
            {
                if (!XmlBuilder.IsXmlCrypted(lvlData))
                    lvlData = HelperCrypt.Crypt(lvlData);
                Hashes[hashIndex] = CalcHash(lvlData);
            }
            else
            {
                Hashes[hashIndex] = string.Empty;
            }
        }
        #endregion

        #region Download levels
        private void CheckRequest_UpdateInfoReady(object sender, CheckLevelsRequestResult eventArgs)
        {
            _updateInfo = new Queue<LevelUpdateInfo>(eventArgs.UpdateInfo);
            DownloadNext();
        }

        private void DownloadNext()
        {
            if (_updateInfo == null || _updateInfo.Count == 0)
            {
                return;
            }

            // Keeps downloads sequential; the running request's Completed or Error handler calls
            // DownloadNext again.
            if (_levelRequest != null && _levelRequest.IsBusy)
            {
                return;
            }

            // The level is dequeued before its request runs, so one that fails is dropped until a
            // later check lists it again.
            _levelRequest = new LevelRequest(_updateInfo.Dequeue());
            _levelRequest.Completed += LevelReques_Completed;
            _levelRequest.Error += LevelRequest_Error;
            Request.UnityHelper.StartCoroutine(_levelRequest.WaitAndRun());
        }

        private void LevelReques_Completed(object sender, LevelRequestResult e)
        {
            UpdateLevel(e.LevelIndex, e.LevelContent);
            DownloadNext();
        }

        private void LevelRequest_Error(object sender, EventArgs e)
        {
            // An error still moves the queue on, so the remaining levels are fetched.
            DownloadNext();
        }
        #endregion


        #region Obsolete levels remover
        private void ExistingLevelsRequest_Completed(object sender, ExistingLevelsRequestResult e)
        {
            // Checks each index from 0 to 81 against e.ExistingLevels and deletes cached number i
            // + 1 for every index missing from the list. With an empty list, all 82 cached paths
            // are tried.
            for (var i = 0; i < Hashes.Length; i++)
            {
                if (e.ExistingLevels.Contains(i))
                    continue;

                LevelsLoader.DeleteLevelFromCache(i + 1);
            }
        }
        #endregion
    }
}
