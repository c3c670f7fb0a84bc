/*
 * Infinario event-name constants, mostly readable phrases with spaces.
 */
namespace Assets.Scripts.AppEngine.PlatformServices
{
    public static class InfinarioEventNames
    {
        public const string AppLaunched = "App Launched";
        public const string FirstSession = "First Session";
        public const string LevelStarted = "Level Started";
        public const string LevelFinished = "Level Finished";
        /// <summary>
        /// Distinct from LevelFinished, so the two are separate events.
        /// </summary>
        public const string LevelFinishedShorten = "Level Finished Shorten";
        public const string InAppPurchase = "InApp Purchase";
        /// <summary>
        /// Unlike the others, this name is snake case and does not echo its constant's name.
        /// </summary>
        public const string InAppPurchaseValidator = "hard_purchase";
        public const string LevelUp = "Level Up";
        public const string ContinuePurchased = "Continue Purchased";
        public const string EnergyPurchased = "Energy Purchased";
        public const string GearPurchased = "Gear Purchased";
        public const string PurchaseValidationFailed = "Purchase Validation Failed";
        public const string AdsStateChanged = "Ads State Changed";
        /// <summary>
        /// Names for the three purchase stages whose outcomes use the PurchaseResult,
        /// PurchaseConsumeResult and PurchaseValidationResult enums.
        /// </summary>
        public const string PurchaseResults = "Purchase Results";
        public const string PurchaseConsumptionResults = "Purchase Consumption Results";
        public const string PurchaseValidationResults = "Purchase Validation Results";
    }
}
