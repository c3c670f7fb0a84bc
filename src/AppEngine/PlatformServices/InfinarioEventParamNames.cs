/*
 * Parameter keys for Infinario events, grouped by topic: player and currency, level outcome, gear,
 * device, ad state, purchase details and validator fields. Most keys shared with
 * FlurryEventParamNames have identical values, so both services get the same readable labels.
 */
namespace Assets.Scripts.AppEngine.PlatformServices
{
    public static class InfinarioEventParamNames
    {
        /// <summary>
        /// Uuid and Udid match the Flurry keys exactly.
        /// </summary>
        public const string UniqueUserId = "Uuid";
        public const string UniqueDeviceId = "Udid";
        public const string MaxOpenedLevel = "Max Opened Level";
        public const string CurrentLevel = "Current Level";
        public const string Cause = "Cause";
        public const string HeroLevel = "Hero Level";
        public const string LoggedInFB = "Logged In FB";
        public const string Sku = "Sku";
        public const string MoneySpent = "Money Spent";
        public const string HardCurrency = "Hard Currency";
        public const string SoftCurrency = "Soft Currency";
        public const string HardCurrencyBeforePurchase = "Hard Currency before Purchase";
        public const string SoftCurrencyBeforePurchase = "Soft Currency before Purchase";
        public const string Transaction = "Transaction";
        public const string Gear = "Gear";
        public const string ContinueType = "Continue Type";

        public const string HasWon = "Has Won";
        public const string MovesLeft = "Moves Left";
        public const string ObjectivePiecesLeft = "Objective Pieces Left";

        public const string GearEquipmentBody = "Gear Equipment Body";
        public const string GearEquipmentHelm = "Gear Equipment Helm";
        public const string GearEquipmentWeapon = "Gear Equipment Weapon";
        public const string GearEquipmentShield = "Gear Equipment Shield";
        public const string GearEquipmentSet = "Gear Equipment Set";
        public const string HealthLeft = "Health Left";
        public const string EnergyLeft = "Energy Left";
        public const string GameVersion = "Game Version";
        public const string Campaign = "Campaign";
        public const string Source = "Source";
        public const string Platform = "Platform";
        public const string Device = "Device";

        /// <summary>
        /// Keys for ILogAdStateChanged; AdState is written without a space while the two load flags
        /// use spaced words.
        /// </summary>
        public const string AdState = "AdState";
        public const string BannerLoaded = "Banner Loaded";
        public const string InterstitialLoaded = "Interstitial Loaded";

        /// <summary>
        /// Keys for the purchase fields shared by the three purchase result argument sets.
        /// </summary>
        public const string PackageName = "Package Name";
        public const string OrderId = "Order Id";
        public const string DeveloperPayload = "Developer Payload";
        public const string Type = "Type";
        public const string PurchaseTime = "Purchase Time";
        public const string PurchaseState = "Purchase State";
        public const string PurchaseToken = "Purchase Token";
        public const string Signature = "Signature";
        /// <summary>
        /// Each stage has its own result and error keys, so purchase, consumption and validation
        /// outcomes do not share a key.
        /// </summary>
        public const string PurchaseResult = "Purchase Result";
        public const string PurchaseError = "Purchase Error";
        public const string PurchaseConsumptionResult = "Purchase Consumption Result";
        public const string PurchaseConsumptionError = "Purchase Consumption Error";
        /// <summary>
        /// Written without spaces, unlike the other purchase keys; only the validation results
        /// carry it.
        /// </summary>
        public const string TransactionID = "TransactionID";
        public const string PurchaseValidationResult = "Purchase Validation Result";
        public const string PurchaseValidationError = "Purchase Validation Error";


        /// <summary>
        /// Snake-case keys named exactly like the properties of
        /// ILogInAppPurchaseInfinarioValidateArgs.
        /// </summary>
        public const string payment_system = "payment_system";
        public const string product_id = "product_id";
        public const string purchase_token = "purchase_token";

    }
}
