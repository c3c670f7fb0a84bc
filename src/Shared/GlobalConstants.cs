/*
 * Constants shared across the game: where local storage caches live, and the heroes' default names.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Shared
{
    public static class GlobalConstants
    {
        public const string StrPathCacheStorages = "Cache/Storages/";
        public const string StrPathCacheHashes = "Cache/Hashes/";
        public const string StrTextFilesExt = ".txt";

        public static readonly Dictionary<PlayerRoleEnum, string> DictDefaultHeroNames = new Dictionary<PlayerRoleEnum, string>
        {
            { PlayerRoleEnum.MainRoleWarrior, "Warrior" },
            { PlayerRoleEnum.MainRoleRanger, "Ranger" },
        };
    }
}
