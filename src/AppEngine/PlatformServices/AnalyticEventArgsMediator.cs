/*
 * A single argument object for analytics and ad calls. It implements every logging interface
 * listed, so one instance can be passed to any of them. Most values are virtual auto-properties
 * with protected setters, so subclasses fill or override them grouped by session, level and
 * purchase. A few members are derived: an integer money figure for one interface, a level alias,
 * and snake-case purchase fields. Subclasses must also provide the sound, reward and ad-shown
 * callbacks.
 */
using System;
using Assets.Scripts.GUI.Map;

namespace Assets.Scripts.AppEngine.PlatformServices
{
    internal abstract class AnalyticEventArgsMediator : ILogBaseArgs,
                                               ILogAuthorizedArgs,
                                               ILogCurrencyArgs,
                                               ILogLevelFinishedFBArgs,
                                               ILogLevelFinishedMDArgs,
                                               ILogLevelFinishedFlurryArgs,
                                               ILogLevelStartedArgs,
                                               ILogFirstSessionArgs,
                                               ILogLevelFinishedShortenFlurryArgs,
                                               ILogLevelFinishedAppsFlyerArgs,
                                               ILogInAppPurchaseArgs,
                                               ILogInAppPurchaseInfinarioValidateArgs,
                                               ILogMDInAppPurchaseArgs,
                                               ILogLevelUpArgs,
                                               ILogContinuePurchasedArgs,
                                               ILogFBPurchaseArgs,
                                               ILogInfinarioPurchaseArgs,
                                               ILogEnergyPurchasedArgs,
                                               ILogGearPurchasedArgs,
                                               ILogPurchaseValidationFailedArgs,
                                               IShowVideoAdArgs,
                                               IShowFullscreenAdArgs,
                                               ILogAdStateChanged,
                                               ILogPurchaseResultsArgs,
                                               ILogPurchaseConsumptionResultsArgs,
                                               ILogPurchaseValidationResultsArgs
    {
        // Explicit so this interface gets a whole-number amount, while the public MoneySpent stays
        // a float. The value is rounded up: 4.01 gives 5, and 4.0 gives 4.
        int ILogMDInAppPurchaseArgs.MoneySpent
        {
            get { return (int)Math.Ceiling(MoneySpent); }
        }

        #region Global session config

        // Values in this region describe the player and are not tied to one level.
        public virtual string UniqueUserId { get; protected set; }

        public virtual string UniqueDeviceId { get; protected set; }

        public virtual LevelNumber MaxOpenedLevel { get; protected set; }

        public virtual LevelNumber CurrentLevel { get; protected set; }

        public virtual LevelNumber LastLevelPlayed { get; protected set; }

        public virtual int HeroLevel { get; protected set; }

        public virtual bool LoggedInFB { get; protected set; }

        public virtual int HardCurrency { get; protected set; }

        public virtual int SoftCurrency { get; protected set; }

        #endregion
        #region Per level session config

        // Values in this region describe the level being reported.
        public virtual bool HasWon { get; protected set; }

        public virtual int KeptMoves { get; protected set; }

        public virtual int ObjectivePiecesLeft { get; protected set; }

        public virtual string GearEquipmentBody { get; protected set; }

        public virtual string GearEquipmentHelm { get; protected set; }

        public virtual string GearEquipmentWeapon { get; protected set; }

        public virtual string GearEquipmentShield { get; protected set; }

        public virtual string GearEquipmentSet { get; protected set; }

        public virtual int HealthLeft { get; protected set; }

        public virtual int EnergyLeft { get; protected set; }

        #endregion
        #region In app purchase stuff

        // Values in this region describe a purchase, with prices and balances captured before it.
        public virtual float MoneySpent { get; protected set; }

        // Separate from Sku further down. Only Sku feeds product_id.
        public virtual string sku { get; protected set; }

        public virtual int HardCurrencyBeforePurchase { get; protected set; }

        public virtual int SoftCurrencyBeforePurchase { get; protected set; }

        public virtual float PurchaseCostAmmount { get; protected set; }

        public virtual string PurchaseCostCurrency { get; protected set; }

        public virtual string PurchaseName { get; protected set; }

        public virtual string PurchaseType { get; protected set; }

        public virtual ContinueTypeEnum ContinueType { get; protected set; }

        public virtual string Gear { get; protected set; }

        public virtual string TransactionId { get; protected set; }

        #endregion

        // Alias of CurrentLevel under the name some interfaces expect.
        public LevelNumber LevelNumber
        {
            get { return CurrentLevel; }
        }


        public virtual LevelStartType LevelStartType { get; protected set; }

        public virtual string GameVersion { get; protected set; }

        public virtual string Platform { get; protected set; }

        public virtual string Device { get; protected set; }

        public virtual string FacebookId { get; protected set; }

        public virtual string UserName { get; protected set; }

        // Protected, unlike the other members, so it is visible only to subclasses and not through
        // any interface.
        protected bool BannerActivated { get; set; }

        protected bool InterstitialActivated { get; set; }

        public virtual AdState AdState { get; protected set; }

        // Tracks loading, separate from the protected activation flags above.
        public virtual bool BannerLoaded { get; protected set; }

        public virtual bool InterstitialLoaded { get; protected set; }


        public virtual string Sku { get; protected set; }

        public virtual string PackageName { get; protected set; }
        public virtual string OrderId { get; protected set; }
        public virtual string DeveloperPayload { get; protected set; }
        public virtual string Type { get; protected set; }
        public virtual long PurchaseTime { get; protected set; }
        public virtual string PurchaseState { get; protected set; }
        public virtual string PurchaseToken { get; protected set; }
        public virtual string Signature { get; protected set; }
        public virtual string PurchaseError { get; protected set; }
        public virtual PurchaseResult PurchaseResult { get; protected set; }
        public virtual string PurchaseConsumptionError { get; protected set; }
        public virtual PurchaseConsumeResult PurchaseConsumptionResult { get; protected set; }
        public virtual string TransactionID { get; protected set; }
        public virtual string PurchaseValidationError { get; protected set; }
        public virtual PurchaseValidationResult PurchaseValidationResult { get; protected set; }

        // A fixed store name sent with every purchase record. product_id and purchase_token below
        // read Sku and PurchaseToken.
        public string payment_system { get { return "Google Play Store"; } }
        public string product_id { get { return Sku; } }
        public string purchase_token { get { return PurchaseToken; } }

        // Each subclass must supply these callbacks: mute and restore app audio around ads, grant
        // an integer reward, and react after a fullscreen ad.
        public abstract Action DisableAppSounds { get; }

        public abstract Action RestoreAppSounds { get; }

        public abstract Action<int> ApplyReward { get; }

        public abstract Action OnFullscreenAdShown { get; }
    }
}
