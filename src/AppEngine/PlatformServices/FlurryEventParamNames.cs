/*
 * Collects the parameter keys for Flurry event dictionaries as compile-time constants, so callers
 * share one spelling. Keys are readable phrases with spaces; the user id is sent under Uuid and
 * the device id under Udid.
 */
namespace Assets.Scripts.AppEngine.PlatformServices
{
    public static class FlurryEventParamNames
    {
        /// <summary>
        /// These are const, so their values are copied into calling code at compile time, and
        /// changing one needs that code rebuilt.
        /// </summary>
        public const string UniqueUserId = "Uuid";
        public const string UniqueDeviceId = "Udid";
        public const string MaxOpenedLevel = "Max Opened Level";
        public const string CurrentLevel = "Current Level";
        public const string Cause = "Cause";
        public const string HeroLevel = "Hero Level";
        /// <summary>
        /// Key for the flag exposed by ILogAuthorizedArgs.LoggedInFB.
        /// </summary>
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
        /// <summary>
        /// Written in snake case and equal to MDEventParamNames.GearEquipmentShield, while
        /// InfinarioEventParamNames uses a spaced form for the same slot.
        /// </summary>
        public const string GearEquipmentShield = "gear_equipment_shield";
        public const string GearEquipmentSet = "Gear Equipment Set";
        public const string HealthLeft = "Health Left";
        public const string EnergyLeft = "Energy Left";
        public const string GameVersion = "Game Version";
        public const string Campaign = "Campaign";
        public const string Source = "Source";
        public const string Platform = "Platform";
        public const string Device = "Device";

        /// <summary>
        /// The numbered variants are distinct keys, so one event dictionary can hold up to three
        /// message entries and three stack-trace entries.
        /// </summary>
        public const string ErrorMessage = "ErrorMessage";
        public const string ErrorMessage1 = "ErrorMessage1";
        public const string ErrorMessage2 = "ErrorMessage2";
        public const string StackTrace = "StackTrace";
        public const string StackTrace1 = "StackTrace1";
        public const string StackTrace2 = "StackTrace2";
        public const string ErrorTarget = "ErrorTarget";
    }
}
