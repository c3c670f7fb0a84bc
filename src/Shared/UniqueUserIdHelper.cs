/*
 * Identifiers for analytics: the user's id, made once and kept in PlayerPrefs, and the device's id.
 */
using System;

using UnityEngine;

namespace Assets.Scripts.Shared
{
    public static class UniqueUserIdHelper
    {
        private const string UserIdKey = "unique_user_id";

        public static string GetUserID()
        {
            if (!PlayerPrefs.HasKey(UserIdKey))
            {
                PlayerPrefs.SetString(UserIdKey, Guid.NewGuid().ToString("N"));
            }
            return PlayerPrefs.GetString(UserIdKey);
        }

        public static string GetDeviceID()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }
    }
}
