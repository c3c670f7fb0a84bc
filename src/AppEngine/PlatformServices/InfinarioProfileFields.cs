/*
 * Field-name constants suited to the fieldName argument of InfinarioUpdateUserProfile.
 */
namespace Assets.Scripts.AppEngine.PlatformServices
{
    public static class InfinarioProfileFields
    {
        public const string MaxOpenedLevel = "Max Opened Level";
        public const string GameVersion = "Game Version";
        public const string Platform = "Platform";
        public const string HeroLevel = "Hero Level";
        public const string HardCurrency = "Hard Currency";
        public const string SoftCurrency = "Soft Currency";
        public const string EnergyLeft = "Energy Left";
        public const string FacebookId = "Facebook Id";
        /// <summary>
        /// First and last name use snake case, unlike the other profile fields.
        /// </summary>
        public const string UserName = "first_name";
        public const string UserSeName = "last_name";
        public const string Device = "Device";
        /// <summary>
        /// DeviceId has no space, unlike Device above.
        /// </summary>
        public const string DeviceId = "DeviceId";
    }
}
