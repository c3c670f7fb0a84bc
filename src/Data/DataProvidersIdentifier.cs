/*
 * Selects a provider through three flags; each of the four static presets sets at most one flag.
 */
namespace Assets.Scripts.Data
{
    public struct DataProvidersIdentifier
    {
        public static DataProvidersIdentifier InitialGridFillingIdentifier = new DataProvidersIdentifier(true, false, false);

        public static DataProvidersIdentifier MainIdentifier = new DataProvidersIdentifier(false, false, false);

        public static DataProvidersIdentifier IfEnemyIdentifier = new DataProvidersIdentifier(false, true, false);

        public static DataProvidersIdentifier NoMoreEnemiesIdentifier = new DataProvidersIdentifier(false, false, true);

        /// <summary>
        /// Equality comes from the default struct comparison over these fields, so a freshly built
        /// identifier with the same flags finds a preset's dictionary entry.
        /// </summary>
        public readonly bool InitialFilling;
        public readonly bool EnemyHasDropped;
        public readonly bool EnemiesDropLimitReached;

        public DataProvidersIdentifier(bool initialFilling, bool enemyHasDropped, bool enemiesDropLimitReached)
        {
            InitialFilling = initialFilling;
            EnemyHasDropped = enemyHasDropped;
            EnemiesDropLimitReached = enemiesDropLimitReached;
        }
    }
}
