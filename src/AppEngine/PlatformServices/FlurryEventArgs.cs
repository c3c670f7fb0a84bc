/*
 * Declares read-only argument contracts that callers fill in and pass to the per-service logging
 * methods for Flurry, FB, AppsFlyer, Infinario and MD events. Small interfaces such as
 * ILogBaseArgs, ILogAuthorizedArgs and ILogCurrencyArgs are combined by inheritance into
 * event-specific ones, so one object can satisfy several services at once. Several interfaces
 * repeat a member with the same name and type (UniqueUserId, LastLevelPlayed, HeroLevel), and a
 * class implementing two of them can back both with one public property. Only getters are
 * declared, so the values are fixed by whoever builds the argument object.
 */
using Assets.Scripts.GUI.Map;

namespace Assets.Scripts.AppEngine.PlatformServices
{
    /// <summary>
    /// Player context inherited by the continue, gear, in-app purchase and MD level-finished
    /// argument sets, so those events all carry the same identity and progress fields.
    /// </summary>
    public interface ILogBaseArgs
    {
        string UniqueUserId { get; }
        LevelNumber MaxOpenedLevel { get; }
        LevelNumber LastLevelPlayed { get; }
        int HeroLevel { get; }
    }

    /// <summary>
    /// Adds the FB login flag; here it is always inherited alongside ILogBaseArgs or
    /// ILogCurrencyArgs rather than used alone.
    /// </summary>
    public interface ILogAuthorizedArgs
    {
        bool LoggedInFB { get; }
    }

    /// <summary>
    /// Key For FB, Flurry LogLevelFinished
    /// </summary>
    public interface ILogLevelFinishedFBArgs
    {
        LevelNumber LastLevelPlayed { get; }
    }

    /// <summary>
    /// Same shape as ILogLevelFinishedFBArgs but a distinct type, so the AppsFlyer and FB
    /// level-finished methods can be fed by different implementations or by one class implementing
    /// both.
    /// </summary>
    public interface ILogLevelFinishedAppsFlyerArgs
    {
        LevelNumber LastLevelPlayed { get; }
    }

    /// <summary>
    /// Key for LogLevelStarted
    /// </summary>
    public interface ILogLevelStartedArgs : ILogCurrencyArgs
    {
        /// <summary>
        /// HardCurrency and SoftCurrency come from ILogCurrencyArgs, so a level-started event
        /// carries the balances without declaring them here.
        /// </summary>
        LevelNumber LevelNumber { get; }
        LevelStartType LevelStartType { get; }
        int EnergyLeft { get; }
        string GameVersion { get; }
        /// <summary>
        /// These two match ILogBaseArgs by name and type, so an object implementing both interfaces
        /// can serve each with one property.
        /// </summary>
        string UniqueUserId { get; }
        int HeroLevel { get; }
    }

    /// <summary>
    /// Taken by the Flurry, Infinario and MD first-session methods; it carries device and version
    /// context rather than player progress.
    /// </summary>
    public interface ILogFirstSessionArgs
    {
        string Platform { get; }
        string Device { get; }
        string GameVersion { get; }
        string UniqueUserId { get; }
    }

    /// <summary>
    /// Currency balances, inherited by the level-started and level-finished argument sets rather
    /// than passed to any method on their own.
    /// </summary>
    public interface ILogCurrencyArgs
    {
        int HardCurrency { get; }
        int SoftCurrency { get; }
    }

    /// <summary>
    /// Key For Flurry LogLevelFinished
    /// </summary>
    public interface ILogLevelFinishedFlurryArgs : ILogAuthorizedArgs, ILogCurrencyArgs
    {
        /// <summary>
        /// The full Flurry level-finished set carries body, weapon and set gear, while the
        /// shortened set below keeps only the set gear.
        /// </summary>
        string UniqueUserId { get; }
        LevelNumber LastLevelPlayed { get; }
        int HeroLevel { get; }
        bool HasWon { get; }
        int KeptMoves { get; }
        string GearEquipmentBody { get; }
        string GearEquipmentWeapon { get; }
        string GearEquipmentSet { get; }
    }

    /// <summary>
    /// Key For Flurry LogLevelFinished
    /// </summary>
    public interface ILogLevelFinishedShortenFlurryArgs : ILogAuthorizedArgs, ILogCurrencyArgs
    {
        /// <summary>
        /// The two Flurry finish sets are not related by inheritance, so one implementation has to
        /// declare both to be passed to both Flurry finish methods.
        /// </summary>
        string UniqueUserId { get; }
        LevelNumber LastLevelPlayed { get; }
        int HeroLevel { get; }
        bool HasWon { get; }
        int KeptMoves { get; }
        string GearEquipmentSet { get; }
    }

    public interface ILogContinuePurchasedArgs : ILogBaseArgs, ILogAuthorizedArgs
    {
        ContinueTypeEnum ContinueType { get; }
    }

    public interface ILogGearPurchasedArgs : ILogBaseArgs, ILogAuthorizedArgs
    {
        string Gear { get; }
    }


    /// <summary>
    /// Holds the same two values that FacebookLogPurchaseEvent accepts; the float amount widens to
    /// that method's double without loss.
    /// </summary>
    public interface ILogFBPurchaseArgs
    {
        float PurchaseCostAmmount { get; }
        string PurchaseCostCurrency { get; }
    }

    /// <summary>
    /// Extends the FB purchase shape with a name and type for InfinarioLogPurchase.
    /// </summary>
    public interface ILogInfinarioPurchaseArgs
    {
        float PurchaseCostAmmount { get; }
        string PurchaseCostCurrency { get; }
        string PurchaseName { get; }
        string PurchaseType { get; }
    }

    /// <summary>
    /// The snake-case property names match the payment_system, product_id and purchase_token keys
    /// in InfinarioEventParamNames.
    /// </summary>
    public interface ILogInAppPurchaseInfinarioValidateArgs : ILogBaseArgs, ILogAuthorizedArgs
    {
        string payment_system { get; }
        string product_id { get; }
        string purchase_token { get; }
        float MoneySpent { get; }
        string sku { get; }
        int HardCurrencyBeforePurchase { get; }
        int SoftCurrencyBeforePurchase { get; }
    }

    public interface ILogInAppPurchaseArgs : ILogBaseArgs, ILogAuthorizedArgs
    {
        float MoneySpent { get; }
        string sku { get; }
        int HardCurrencyBeforePurchase { get; }
        int SoftCurrencyBeforePurchase { get; }
    }

    /// <summary>
    /// MoneySpent is an int here but a float in ILogInAppPurchaseArgs, so a class implementing both
    /// must implement at least one of them explicitly.
    /// </summary>
    public interface ILogMDInAppPurchaseArgs : ILogBaseArgs, ILogAuthorizedArgs
    {
        int MoneySpent { get; }
        string sku { get; }
        int HardCurrencyBeforePurchase { get; }
        int SoftCurrencyBeforePurchase { get; }

    }

    /// <summary>
    /// Shared by MDLogLevelFinished and InfinarioLogLevelFinished; unlike the Flurry finish sets it
    /// has no set gear but adds helm, shield, objective pieces, health, energy and start type.
    /// </summary>
    public interface ILogLevelFinishedMDArgs : ILogBaseArgs, ILogAuthorizedArgs, ILogCurrencyArgs
    {
        bool HasWon { get; }
        int KeptMoves { get; }
        int ObjectivePiecesLeft { get; }
        string GearEquipmentBody { get; }
        string GearEquipmentHelm { get; }
        string GearEquipmentWeapon { get; }
        string GearEquipmentShield { get; }
        int HealthLeft { get; }
        int EnergyLeft { get; }
        LevelStartType LevelStartType { get; }
    }
    
    /// <summary>
    /// Input for InfinarioLogAdStateChanged; the banner and interstitial flags are reported
    /// separately from AdState.
    /// </summary>
    public interface ILogAdStateChanged 
    {
        string UniqueUserId { get; }
        AdState AdState { get; }
        string Platform { get; }
        bool BannerLoaded { get; }
        bool InterstitialLoaded { get; }
    }

    /// <summary>
    /// Accepted alike by the AppsFlyer, Flurry, Infinario and MD validation-failed methods.
    /// </summary>
    public interface ILogPurchaseValidationFailedArgs
    {
        string UniqueUserId { get; }
        string sku { get; }
        string TransactionId { get; }
    }

    /// <summary>
    /// The purchase, consumption and validation result sets share the same purchase fields and
    /// differ only in their error string and result enum.
    /// </summary>
    public interface ILogPurchaseResultsArgs
    {
        string Platform { get; }
        string UniqueUserId { get; }
        string Sku { get; }
        string PackageName { get; }
        string OrderId { get; }
        string DeveloperPayload { get; }
        string Type { get; }
        long PurchaseTime { get; }
        string PurchaseState { get; }
        string PurchaseToken { get; }
        string Signature { get; }
        string PurchaseError { get; }
        PurchaseResult PurchaseResult { get; }
    }

    public interface ILogPurchaseConsumptionResultsArgs
    {
        string Platform { get; }
        string UniqueUserId { get; }
        string Sku { get; }
        string PackageName { get; }
        string OrderId { get; }
        string DeveloperPayload { get; }
        string Type { get; }
        long PurchaseTime { get; }
        string PurchaseState { get; }
        string PurchaseToken { get; }
        string Signature { get; }
        string PurchaseConsumptionError { get; }
        PurchaseConsumeResult PurchaseConsumptionResult { get; }
    }

    public interface ILogPurchaseValidationResultsArgs
    {
        string Platform { get; }
        string UniqueUserId { get; }
        string Sku { get; }
        string PackageName { get; }
        string OrderId { get; }
        string DeveloperPayload { get; }
        string Type { get; }
        long PurchaseTime { get; }
        string PurchaseState { get; }
        string PurchaseToken { get; }
        string Signature { get; }
        /// <summary>
        /// Only the validation result set carries a transaction id.
        /// </summary>
        string TransactionID { get; }
        string PurchaseValidationError { get; }
        PurchaseValidationResult PurchaseValidationResult { get; }
    }
}
