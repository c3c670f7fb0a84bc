/*
 * Typed access to PlayerPrefs, which are saved at once after every write. Writes between
 * BeginUpdate and the matching EndUpdate are saved together at EndUpdate. Booleans are stored as
 * 1 or 0, JSON objects as their text.
 */
using UnityEngine;

namespace Assets.Scripts.AppEngine.UserFileSystem
{
    public static class PlayerPrefsHelper
    {
        private static int _updateDepth;

        public static bool HasKey(string keyName)
        {
            return PlayerPrefs.HasKey(keyName);
        }

        public static int GetInt(string keyName)
        {
            return PlayerPrefs.GetInt(keyName);
        }

        public static void SetInt(string keyName, int data)
        {
            PlayerPrefs.SetInt(keyName, data);
            Save();
        }

        public static bool GetBoolean(string keyName)
        {
            return PlayerPrefs.GetInt(keyName) != 0;
        }

        public static void SetBoolean(string keyName, bool data)
        {
            SetInt(keyName, data ? 1 : 0);
        }

        public static string GetString(string keyName)
        {
            return PlayerPrefs.GetString(keyName);
        }

        public static void SetString(string keyName, string data)
        {
            PlayerPrefs.SetString(keyName, data);
            Save();
        }

        public static JSONObject GetJSONObject(string keyName)
        {
            return new JSONObject(PlayerPrefs.GetString(keyName));
        }

        public static void BeginUpdate()
        {
            _updateDepth++;
        }

        public static void EndUpdate()
        {
            _updateDepth--;
            Save();
        }

        private static void Save()
        {
            if (_updateDepth == 0)
            {
                PlayerPrefs.Save();
            }
        }
    }
}
