/*
 * Keeps one repository in step with a server and a local cache. A check request sends the cached
 * hash, and when the server reports a mismatch a non-auth get request follows. The reply is either
 * handed to DataGetRequestCompleted subscribers or parsed into the repository, after which the
 * server hash and the encrypted JSON are written to disk. LoadFromClient restores the repository
 * offline, from PlayerPrefs when a key name was given and otherwise from the cache file, falling
 * back to bundled resources, and then raises DataLoadedFromClient.
 */
using System;
using System.Linq;
using Assets.Scripts.AppEngine.Infrascructure;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.Infrascructure.Storages.Base;
using Assets.Scripts.AppEngine.UserFileSystem;
using Assets.Scripts.Extensions;
using Assets.Scripts.GUI;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels;
using Assets.Scripts.Server.Interfaces;
using Assets.Scripts.Server.Requests;
using Assets.Scripts.Shared;
using Assets.Scripts.UserFileSystem;
using UnityEngine;

namespace Assets.Scripts.AppEngine.Infrascructure.Storages.Base
{
    public class DataSynchronizer : IDataSynchronizer
    {
        public event Action DataLoadedFromClient;
        public event EventHandler<EventArgsGeneric<JSONObject>> DataGetRequestCompleted;
        private readonly IJsonRestorable _repository;
        private readonly string _strPathToCacheFile;
        /// <summary>
        /// Server storage key; the check, get-auth and get-non-auth requests refuse to run while it
        /// equals "undefined".
        /// </summary>
        private readonly string _strKeyNameForGetRequests = "undefined";
        /// <summary>
        /// When non-empty, LoadFromClient reads PlayerPrefs under this key, with bundled resources
        /// as fallback, instead of the cache file.
        /// </summary>
        private readonly string _strPPKeyName = string.Empty;
        /// <summary>
        /// Set by a check response and consumed by the next get response, which writes it to the
        /// hash file and resets it; while it is "undefined", get responses update the repository
        /// without touching the cache or hash files.
        /// </summary>
        private string _strHashFromServer = "undefined";

        public DataSynchronizer(string strKeyNameForGetRequests, IJsonRestorable repository)
        {
            _strKeyNameForGetRequests = strKeyNameForGetRequests;
            _repository = repository;
            // Same path template as BaseRepositoryServerSynced, keyed by the repository's type
            // name, so both point at the same file.
            _strPathToCacheFile = string.Format(FileExtensions.GetPathTemplateForFileWithExtension(GlobalConstants.StrPathCacheStorages), _repository.GetType().Name, GlobalConstants.StrTextFilesExt);
        }

        public DataSynchronizer(string strKeyNameForGetRequests, IJsonRestorable repository, string strPPKeyName)
        {
            this._strKeyNameForGetRequests = strKeyNameForGetRequests;
            this._repository = repository;
            // This overload leaves the cache file path null; with a non-empty PlayerPrefs key,
            // LoadFromClient returns before ever using it.
            _strPPKeyName = strPPKeyName;
        }

        private string GetPathToHashFile()
        {
            // Built by concatenation, e.g. "hash_" plus the repository type name plus the text
            // extension, inside the hash folder.
            return GlobalConstants.StrPathCacheHashes + "hash_" + _repository.GetType().Name + GlobalConstants.StrTextFilesExt;
        }

        protected void OnDataLoadedFromClient()
        {
            // Copying the delegate first stops a subscriber that unsubscribes between the null
            // check and the call from causing a NullReferenceException.
            var handler = DataLoadedFromClient;
            if (handler != null)
            {
                handler();
            }
        }

        protected void OnDataGetRequestCompleted(EventArgsGeneric<JSONObject> e)
        {
            var handler = DataGetRequestCompleted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnCheckRequestCompleted(object sender, EventArgsCheckRequest e)
        {
            // Stored even on a match, but only a get response consumes it, and on a match no get
            // is started here.
            _strHashFromServer = e.Hash;
            if (!e.IsMatch)
            {
                MakeGetAllRequestToServerNonAuth();
            }
        }

        private void OnGetRequestCompleted(object sender, EventArgsGeneric<JSONObject> e)
        {
            // Any subscriber takes over the reply entirely: the repository is not updated and
            // neither the cache nor the hash file is written.
            if (DataGetRequestCompleted != null)
            {
                OnDataGetRequestCompleted(e);
            }
            else
            {
                try
                {
                    _repository.UpdateFromJSON(e.SomeObject);
                }
                catch (Exception)
                {
                    Debug.LogError("Load local data , because and Exception with parse from server data in" + _repository.GetType().Name);
                    LoadFromClient();
                    return;
                }

                if (!_strHashFromServer.Equals("undefined"))
                {
                    // Hash and cache are written only after parsing succeeded; the hash folder is
                    // created on first use.
                    var directory = GlobalConstants.StrPathCacheHashes;
                    var hashPath = GetPathToHashFile();
                    if (!Directory.Exists(directory))
                    {
                        Directory.CreateDirectory(directory);
                    }

                    File.WriteAllText(hashPath, _strHashFromServer);

                    ReWriteCacheFileFromJSON(e.SomeObject);
                    Debug.Log("Hashes are differenf. Re-write in " + _repository.GetType());
                    // Reset so that a later get without a fresh check leaves the files alone.
                    _strHashFromServer = "undefined";
                }
            }
        }

        public void MakeGetAllRequestToServerAuth()
        {
            CheckIsKeyNameForGetRequestsValid();

            var request = new RequestGetDataAuth("chars_and_items", _strKeyNameForGetRequests);

            request.Completed += OnGetRequestCompleted;
            Request.UnityHelper.StartCoroutine(request.WaitAndRun());
        }

        public void MakeCheckRequestToServer()
        {
            CheckIsKeyNameForGetRequestsValid();

            // With no hash file, an empty hash is sent.
            var hashInCache = string.Empty;
            var hashPath = GetPathToHashFile();
            if (File.Exists(hashPath))
            {
                hashInCache = File.ReadAllText(hashPath);
            }

            var request = new RequestCheck(_strKeyNameForGetRequests, hashInCache, "chars_and_items");

            request.Completed += OnCheckRequestCompleted;
            Request.UnityHelper.StartCoroutine(request.WaitAndRun());
        }

        private void CheckIsKeyNameForGetRequestsValid()
        {
            if (_strKeyNameForGetRequests.Equals("undefined"))
            {
                throw new UnityException("Need set  request key");
            }
        }

        public void MakeResetRequestToServer()
        {
            // The repository must also implement IJsonConvertible, or this cast throws
            // InvalidCastException.
            var request = new RequestResetStorage("chars_and_items", _strKeyNameForGetRequests, (IJsonConvertible)_repository);
            Request.UnityHelper.StartCoroutine(request.WaitAndRun());
        }

        public void MakeGetAllRequestToServerNonAuth()
        {
            CheckIsKeyNameForGetRequestsValid();

            var request = new RequestGetDataNonAuth(_strKeyNameForGetRequests, "chars_and_items");

            request.Completed += OnGetRequestCompleted;
            Request.UnityHelper.StartCoroutine(request.WaitAndRun());
        }

        public void LoadFromClient()
        {
            Debug.Log("Load from client" + _repository.GetType().Name);

            // PlayerPrefs branch: stored JSON wins, bundled resources are used only when the key
            // is absent, and nothing is written back here.
            if (!string.IsNullOrEmpty(_strPPKeyName))
            {
                if (!PlayerPrefsHelper.HasKey(_strPPKeyName))
                {
                    string strJsonText;
                    if (FileExtensions.TryLoadFromResources(_repository.GetType().Name, out strJsonText))
                    {
                        _repository.UpdateFromJSON(new JSONObject(strJsonText));
                    }
                    else
                    {
                        throw new UnityException("Error loading from resources" + _repository.GetType().Name);
                    }
                }
                else
                {
                    _repository.UpdateFromJSON(PlayerPrefsHelper.GetJSONObject(_strPPKeyName));
                }
                OnDataLoadedFromClient();
                return;
            }

            // Missing cache: load the bundled resource, then write it encrypted to the cache file,
            // creating its folder first, so the next start reads the cache instead.
            if (!File.Exists(_strPathToCacheFile))
            {
                string strJsonText;
                if (FileExtensions.TryLoadFromResources(_repository.GetType().Name, out strJsonText))
                {
                    Debug.Log("File not exist in cache .Load from RESOURCES" + _repository.GetType().Name);
                    _repository.UpdateFromJSON(new JSONObject(strJsonText));
                }
                else
                {
                    throw new UnityException("Error loading from resources" + _repository.GetType().Name);
                }

                var direct = System.IO.Path.GetDirectoryName(_strPathToCacheFile);
                if (direct != null && !Directory.Exists(direct))
                {
                    Directory.CreateDirectory(direct);
                }
                var textCrypted = HelperCrypt.Crypt(strJsonText);

                File.WriteAllText(_strPathToCacheFile, textCrypted);
                Debug.Log("Write to cache from resources");
            }
            else
            {
                try
                {
                    string strTextInCache = File.ReadAllText(_strPathToCacheFile);
                    // The same Crypt call that encrypts the cache is applied again when the text
                    // is detected as encrypted, turning it back into JSON; plain text is parsed as
                    // is.
                    if (HelperCrypt.IsJSonCrypted(strTextInCache))
                    {
                        strTextInCache = HelperCrypt.Crypt(strTextInCache);
                    }
                    var localObj = new JSONObject(strTextInCache);
                    Debug.Log("file exist in cache. update from json " + _repository.GetType().Name);
                    _repository.UpdateFromJSON(localObj);
                }
                catch (Exception)
                {
                    // On any read or parse failure both the cache and its hash are deleted, so the
                    // next check sends an empty hash. The recursive call then takes the
                    // missing-cache path, reloads from resources, rewrites the cache and raises
                    // DataLoadedFromClient itself, which is why this branch returns before the
                    // final raise.
                    File.Delete(_strPathToCacheFile);
                    var thisPathToHashFile = GetPathToHashFile();
                    if (File.Exists(thisPathToHashFile))
                    {
                        File.Delete(thisPathToHashFile);
                    }
                    LoadFromClient();
                    Debug.LogError("Something wrong with init from decrypted cache file, load from resources " + _repository.GetType().Name);
                    return;
                }
            }
            OnDataLoadedFromClient();
        }

        public void ReWriteCacheFileFromJSON(JSONObject obj)
        {
            var textCrypted = HelperCrypt.Crypt(obj.OriginalString);
            // Math.Min keeps Substring in range when the encrypted text is shorter than 20
            // characters.
            Debug.Log("ReWriteCacheFileFromJSON crypted text =" + textCrypted.Substring(0, Math.Min(20, textCrypted.Length)));
            File.WriteAllText(_strPathToCacheFile, textCrypted);
        }
    }
}
