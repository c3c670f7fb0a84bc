/*
 * Parameter keys for MD events, in snake case except for two, covering much the same fields as the
 * Flurry and Infinario key classes with different spellings, so a payload built for one service
 * cannot reuse another's keys.
 */
namespace Assets.Scripts.AppEngine.PlatformServices
{
    public static class MDEventParamNames
    {
        /// <summary>
        /// User and device ids use user_id and device_id instead of Uuid and Udid.
        /// </summary>
        public const string UniqueUserId = "user_id";
        public const string UniqueDeviceId = "device_id";
        public const string MaxOpenedLevel = "max_opened_level";
        public const string CurrentLevel = "current_level";
        public const string HeroLevel = "hero_level";
        public const string LoggedInFB = "logged_in_fb";
        public const string Sku = "sku";
        public const string MoneySpent = "money_spent";
        public const string HardCurrency = "hard_currency";
        public const string SoftCurrency = "soft_currency";
        public const string HardCurrencyBeforePurchase = "hard_currency_before_purchase";
        public const string SoftCurrencyBeforePurchase = "soft_currency_before_purchase";
        public const string Transaction = "transaction";
        public const string Gear = "gear";
        /// <summary>
        /// The only key here with a _key suffix.
        /// </summary>
        public const string ContinueType = "continue_type_key";

        public const string HasWon = "has_won";
        public const string MovesLeft = "moves_left";
        public const string ObjectivePiecesLeft = "objective_pieces_left";

        public const string GearEquipmentBody = "gear_equipment_body";
        public const string GearEquipmentHelm = "gear_equipment_helm";
        public const string GearEquipmentWeapon = "gear_equipment_weapon";
        public const string GearEquipmentShield = "gear_equipment_shield";
        public const string GearEquipmentSet = "gear_equipment_set";
        public const string HealthLeft = "health_left";
        public const string EnergyLeft = "energy_left";
        public const string Cause = "cause";
        public const string GameVersion = "game_version";
        public const string Campaign = "campaign";
        public const string Source = "source";
        /// <summary>
        /// Platform and Device are the only values here not in snake case and equal the Flurry and
        /// Infinario keys.
        /// </summary>
        public const string Platform = "Platform";
        public const string Device = "Device";

    }
}
