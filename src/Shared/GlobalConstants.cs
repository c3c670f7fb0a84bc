/*
 * Constants shared across the game: where local storage caches live (the storages' folder is
 * relative to the data folder, the hashes' folder is a full path), and the heroes' default names.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Assets.Scripts.Shared
{
    public static class GlobalConstants
    {
        public const string StrPathCacheStorages = "Cache/Storages/";
        /// <summary>The folder of the storages' server hashes, in the data folder.</summary>
        public static string StrPathCacheHashes
        {
            get { return Path.Combine(Application.persistentDataPath, "Cache/Hashes/"); }
        }

        public const string StrTextFilesExt = ".txt";

        public static readonly Dictionary<PlayerRoleEnum, string> DictDefaultHeroNames = new Dictionary<PlayerRoleEnum, string>
        {
            { PlayerRoleEnum.MainRoleWarrior, "Warrior" },
            { PlayerRoleEnum.MainRoleRanger, "Ranger" },
        };
    }
}
