/*
 * MD event-name constants, PascalCase identifiers that end in Event apart from None.
 */
namespace Assets.Scripts.AppEngine.PlatformServices
{
    public static class MDEventNames
    {
        public const string None = "None";
        public const string AppEvent = "AppEvent";
        public const string FirstSession = "FirstSessionEvent";
        public const string AppLaunched = "AppLaunchedEvent";
        public const string LevelFinished = "LevelFinishedEvent";
        public const string LevelStarted = "LevelStartedEvent";
        public const string InAppPurchase = "InAppPurchaseEvent";
        public const string LevelUp = "LevelUpEvent";
        public const string ContinuePurchased = "ContinuePurchasedEvent";
        /// <summary>
        /// The energy and gear names insert EQ before Event and use Purchase, not Purchased.
        /// </summary>
        public const string EnergyPurchased = "EnergyPurchaseEQEvent";
        public const string GearPurchased = "GearPurchaseEQEvent";
        /// <summary>
        /// Sent as a verification-failed name that differs from the constant's own name.
        /// </summary>
        public const string PurchaseValidationFailed = "AppPurchaseVerificationFailedEvent";
    }
}
