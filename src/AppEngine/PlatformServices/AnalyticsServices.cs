/*
 * Supplies the analytics layer with a snapshot of game state and turns game, store and ad
 * notifications into logged events. A single instance is created by InitInstance and exposed
 * through the static Instance. Callers invoke the Register methods, which first store values such
 * as the last purchase, the win flag, moves or health. They then call inherited Log methods that
 * read those values back through the overridden properties. A purchase flow depends on
 * RegisterPurchaseStarted running first, because later purchase logs and several properties read
 * LastPurchase and the currency snapshots taken there. Level results and scene or popup changes
 * also drive the inherited checks that decide when banner, fullscreen and video ads appear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.AppEngine.Infrascructure.User;
using Assets.Scripts.GUI.Map;
using Assets.Scripts.Levels;
using Assets.Scripts.Levels.Progress;
using Assets.Scripts.Navigation.Scenes;
using Assets.Scripts.Server;
using Assets.Scripts.Server.Store.Purchases;
using Assets.Scripts.Shared;
using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Prime31;
using UnityEngine;

namespace Assets.Scripts.AppEngine.PlatformServices
{
	internal class AnalyticsServices : AnalyticEventMediator, IAnalyticEventArgsMediator
	{
		#region Constructors

		/// <summary>
		/// Protected, so instances come only from InitInstance; all three dependencies are handed
		/// unchanged to the base mediator.
		/// </summary>
		protected AnalyticsServices(IPlatformServices platformServices, ServerTools serverTools, IUserProfile userProfile)
			: base(platformServices, serverTools, userProfile)
		{
		}

		#endregion

		#region Methods

		private void DoDisableAppSounds()
		{
		}

		private void DoResoreAppSounds()
		{

		}

		private void DoApplyReward(int ammount)
		{
		}

		private void DoOnFullscreenAdShown()
		{
		}

		#endregion

		#region Properties

		public override String UniqueUserId 
        { 
            get
            {
                return UniqueUserIdHelper.GetUserID();  
            }
        }

		public override String UniqueDeviceId
		{
			get 
            { 
                return UniqueUserIdHelper.GetDeviceID();  
            }
		}

		public override String FacebookId
        {
            get
            { 
                // Returns an empty string rather than null when no server user is known, so the
                // logged field is always a string.
                return ServerTools.User != null ? ServerTools.User.Id : String.Empty;  
            }
        }

		public override String UserName
        {
            get
            {
                return ServerTools.User != null ? ServerTools.User.Name : String.Empty;
            }
        }

		/// <summary>
		/// Returns the same value as PurchaseType: the SKU of the purchase captured by
		/// RegisterPurchaseStarted, or an empty string if none was captured.
		/// </summary>
		public override String sku
        { 
            get 
            { 
                return LastPurchase != null ? LastPurchase.Sku : String.Empty;  
            }
        }

		/// <summary>
		/// Filled only by RegisterValidationFailed, with the string that event carries.
		/// </summary>
		public override string TransactionId { get; protected set; }

		public override System.Action DisableAppSounds
		{
			get { return DoDisableAppSounds; }
		}

		public override System.Action RestoreAppSounds
		{
			get { return DoResoreAppSounds; }
		}

		public override System.Action<int> ApplyReward
		{
			get { return DoApplyReward; }
		}

		public override ContinueTypeEnum ContinueType
		{
			// Only a continue bought from PTContinueHealth counts as Health; PTContinueMoves,
			// PTContinueTime, any other window, or no purchase at all reports Moves.
			get { return (LastPurchase != null && LastPurchase.Window == PurchaseWindowEnum.PTContinueHealth) ? ContinueTypeEnum.Health : ContinueTypeEnum.Moves; }
		}

		public override String Gear
		{
            // Names gear only for inventory purchases; an energy or continue purchase yields an
            // empty string.
            get { return (LastPurchase != null && LastPurchase.Window == PurchaseWindowEnum.PTInventory) ? LastPurchase.Name : String.Empty; }
		}

		public override LevelNumber MaxOpenedLevel
		{
            get { return LevelsProgressStorage.Instance.MaxOpenedLevelOrigin; }
		}

		public override LevelNumber CurrentLevel
		{
			get { return GameData.LevelNumber; }
		}

		public override LevelNumber LastLevelPlayed
		{
			get { return GameData.LastLevelPlayed; }
		}

		public override LevelStartType LevelStartType
		{
			get { return GameData.LevelStartType; }
		}

		public override String GameVersion
		{
			get { return "0.1.6"; }
		}

        public override String Platform
		{
            get
            {
                // Maps the running platform to a label. For example, Android gives "Google Play",
                // and the ARM Metro player gives "Windows Phone" while the x64 and x86 ones give
                // "Windows Store". Any platform missing from the table returns "Other".
                var runtimePlatform = Application.platform;
                var platforms = new Dictionary<RuntimePlatform, string>
                                    {
                                        {RuntimePlatform.Android, "Google Play"}, 
                                        {RuntimePlatform.IPhonePlayer,"iOS"},
                                        {RuntimePlatform.LinuxPlayer,"Linux"},
                                        {RuntimePlatform.MetroPlayerARM,"Windows Phone"},
                                        {RuntimePlatform.MetroPlayerX64,"Windows Store"},
                                        {RuntimePlatform.MetroPlayerX86,"Windows Store"},
                                        {RuntimePlatform.OSXDashboardPlayer,"Mac OS X"},
                                        {RuntimePlatform.OSXEditor,"Mac OS X"},
                                        {RuntimePlatform.OSXPlayer,"Mac OS X"},
                                        {RuntimePlatform.OSXWebPlayer,"Mac OS X"},
                                        {RuntimePlatform.WindowsEditor,"Unity Editor"},
                                        {RuntimePlatform.WindowsPlayer,"Windows Standalone"},
                                        {RuntimePlatform.WP8Player,"Windows Phone"},
                                        {RuntimePlatform.WindowsWebPlayer,"Web Player"},
                                    };
                return platforms.ContainsKey(runtimePlatform) ? platforms[runtimePlatform] : "Other";
            }
		}

		public override String Device
		{
            get { return SystemInfo.deviceModel; }
		}

		public override Int32 HeroLevel
		{
            // Reads the hero repository singleton directly rather than the injected profile, so
            // the value reflects whichever hero is current at log time.
            get { return RepositoryHeroes.Instance.CurrentHero.Level; }
		}

		public override bool LoggedInFB
		{
            get { return ServerTools.Instance.IsLogged; }
		}

		public override Int32 HardCurrency
		{
            get { return UserProfile.CurrencyHard.TotalValue; }
		}

		public override Int32 SoftCurrency
		{
            get { return UserProfile.CurrencySoft.TotalValue; }
		}

		/// <summary>
		/// Set in RegisterPurchaseStarted before the purchase changes any balance, so a log can
		/// compare it with HardCurrency afterwards; for example, 50 before and 30 after shows 20
		/// spent.
		/// </summary>
		public override Int32 HardCurrencyBeforePurchase { get; protected set; }

		public override Int32 SoftCurrencyBeforePurchase { get; protected set; }

		/// <summary>
		/// Set by the level-finish methods just before logging, and read again later when the
		/// result popup is destroyed.
		/// </summary>
		public override bool HasWon { get; protected set; }

		public override Int32 KeptMoves { get; protected set; }

		public override Int32 ObjectivePiecesLeft { get; protected set; }

		public override String GearEquipmentBody
		{
            get { return RepositoryHeroes.Instance.CurrentHero.GearSet.Get(GearSlotTypeEnum.Body).Name; }
		}

		public override String GearEquipmentHelm
		{
            get { return RepositoryHeroes.Instance.CurrentHero.GearSet.Get(GearSlotTypeEnum.Head).Name; }
		}

		public override String GearEquipmentWeapon
		{
            get { return RepositoryHeroes.Instance.CurrentHero.GearSet.Get(GearSlotTypeEnum.ArmWeapon).Name; }
		}

		public override String GearEquipmentShield
		{
            get { return RepositoryHeroes.Instance.CurrentHero.GearSet.Get(GearSlotTypeEnum.ArmAnother).Name; }
		}

		public override String GearEquipmentSet
		{
			// Joined with semicolons in a fixed order of body, helm, weapon and shield; a hero
			// wearing Plate, Cap, Sword and Buckler gives "Plate;Cap;Sword;Buckler".
			get { return String.Format("{0};{1};{2};{3}", GearEquipmentBody, GearEquipmentHelm, GearEquipmentWeapon, GearEquipmentShield); }
		}

		public override Int32 HealthLeft { get; protected set; }

		public override Int32 EnergyLeft
		{
			get { return UserProfile.Energy.TotalValue; }
		}

		public override Single MoneySpent
		{
            // Counts real money only: a price of 0.99 in Dollars gives 0.99, and the same value in
            // any other currency gives 0, whereas PurchaseCostAmmount gives 0.99 in both cases.
            get { return (LastPurchase != null && LastPurchase.Price.Currency == CurrencyTypeEnum.Dollars) ? LastPurchase.Price.Value : 0; }
		}

		public override Single PurchaseCostAmmount
		{
            get { return LastPurchase != null ? LastPurchase.Price.Value : 0; }
		}

		public override String PurchaseCostCurrency
		{
            get { return LastPurchase != null ? LastPurchase.Price.Currency.ToString() : String.Empty; }
		}

		public override String PurchaseName
		{
            get { return LastPurchase != null ? LastPurchase.Name : String.Empty; }
		}

		public override String PurchaseType
		{
			get { return LastPurchase != null ? LastPurchase.Sku : String.Empty; }
		}

		/// <summary>
		/// Set only by RegisterPurchaseStarted and never cleared, so it still holds the previous
		/// purchase until the next one starts.
		/// </summary>
		public IPurchase LastPurchase { get; private set; }

		public override System.Action OnFullscreenAdShown
		{
			get { return DoOnFullscreenAdShown; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Null until InitInstance runs. Calling InitInstance again replaces it, and anything still
		/// holding the old instance keeps logging through that one.
		/// </summary>
		public static IAnalyticEventArgsMediator Instance { get; private set; }

		public static void InitInstance(IPlatformServices platformServices, ServerTools serverTools, IUserProfile userProfile)
		{
			Instance = new AnalyticsServices(platformServices, serverTools, userProfile);
		}

		public void RegisterPurchaseStarted(object sender, EventArgsGeneric<IPurchase> args)
		{
			// The currency snapshot must be taken here, before the store deducts or grants
			// anything, for the before-purchase values to mean anything.
			LastPurchase = args.SomeObject;
			HardCurrencyBeforePurchase = HardCurrency;
			SoftCurrencyBeforePurchase = SoftCurrency;
		}

		public void RegisterPurchaseSucceded(object sender, EventArgsGeneric<IPurchase> args)
		{
			// Uses the purchase stored at start, not args, so without a prior
			// RegisterPurchaseStarted nothing is logged. The checks below are independent, so one
			// purchase can fire several events: an inventory item priced in Dollars logs the
			// common, gear and in-app events.
			if (LastPurchase != null)
			{
				LogCommonPurchase();

				//BuyItem
				if (LastPurchase.Window == PurchaseWindowEnum.PTInventory)
					LogGearPurchased();

				//ContinueIt
				if (LastPurchase.Window == PurchaseWindowEnum.PTContinueHealth ||
					LastPurchase.Window == PurchaseWindowEnum.PTContinueMoves ||
					LastPurchase.Window == PurchaseWindowEnum.PTContinueTime)
					LogContinuePurchased();

				//EnergyPurchased
				if (LastPurchase.Window == PurchaseWindowEnum.PTEnergyRecovery)
					LogEnergyPurchased();

				//PaidPurchase
				if (LastPurchase.Price.Currency == CurrencyTypeEnum.Dollars)
					LogInAppPurchased();
			}
		}

		public void RegisterValidationFailed(object sender, EventArgsGeneric<String> args)
		{
			TransactionId = args.SomeObject;
			LogPurchaseValidationFailed();
		}

		public void RegisterLevelUp()
		{
			LogLevelUp();
		}

		public void RegisterLevelFinishedWithLoose()
		{
			// HasWon must be set before LogLevelFinished so the log reads this result; the loss
			// counter feeds the fullscreen ad decision.
			HasWon = false;
			++LevelsFailForFullScreenAdCounter;
			LogLevelFinished();
		}

		public void RegisterLevelFinishedWithWin()
		{
			// Wins and losses increment separate counters; HasWon is again set before logging.
			HasWon = true;
			++LevelsCompletedForFullScreenAdCounter;
			LogLevelFinished();
		}

		public void RegisterLevelStarted()
		{
			LogLevelStarted();
		}

		public void RegisterKeptMovesChanged(object sender, EventArgsGeneric<Int32> args)
		{
			// These three handlers only store the latest value; nothing is logged until a later
			// event reads it.
			KeptMoves = args.SomeObject;
		}

		public void RegisterObjectivePiecesLeftChanged(object sender, EventArgsGeneric<Int32> args)
		{
			ObjectivePiecesLeft = args.SomeObject;
		}

		public void RegisterHealthLefttChanged(object sender, EventArgsGeneric<Int32> args)
		{
			HealthLeft = args.SomeObject;
		}

		public void RegisterPopupGameResultDestroyed()
		{
			// Passes HasWon from the most recent level finish, so the fullscreen ad check runs
			// only once the result popup is gone.
			CheckTimeForFullScreenAd(HasWon);
		}

		public void RegisterPopupLoadoutShown()
		{
			CheckTimeForVideoAd();
		}

		public void RegisterAppLaunched()
		{
			LogAppLaunched();
		}

		public void RegisterApplicationQuit()
		{
			LogAppQuit();
		}

		public void FlurryLogError(String errorId, String message, System.Object target, String stackTrace)
		{
			// Messages containing this serialization-layout warning are dropped; every other error
			// goes to the platform error log unchanged.
			if (message.Contains("A script behaviour has a different serialization layout when loading."))
				return;

			PlatformServices.FlurryLogError(errorId, message, target, stackTrace);
		}

		public void RegisterSceneChanged(SceneType sceneType)
		{
			// Only the Game and Map scenes may show a banner; every other scene hides it.
			if (sceneType == SceneType.Game || sceneType == SceneType.Map)
				CheckTimeForAdBanner();
			else
				HideAdBanner();
		}

		public void RegisterAdStateChanged(AdState state)
		{
			// Compared with the previous state before that state is overwritten, so a repeated
			// identical state is never logged.
			var shouldLog = AdState != state;
			AdState = state;
			switch (state)
			{
				case AdState.AdBannerShowActivated: 
                    BannerActivated = true;
				    break;

                case AdState.AdBannerLoaded:
                    BannerLoaded = true;
				    // Load results are logged only while a show request is active; for example,
				    // Loaded arriving before ShowActivated sets BannerLoaded but logs nothing.
				    shouldLog = shouldLog && BannerActivated;
				    break;
                
                case AdState.AdBannerLoadFailed:
                    BannerLoaded = false;
				    shouldLog = shouldLog && BannerActivated;
				    break;

                case AdState.AdBannerShown:
				    break;
                
                case AdState.AdBannerClicked:
				    break;

				case AdState.AdBannerHidden:
                    BannerActivated = false;
				    // Hidden and closed are never logged; they clear the activation flag, so later
				    // load events stay silent until the next show request.
				    shouldLog = false;
				    break;
                
                case AdState.AdInterstitialShowActivated:
                    InterstitialActivated = true;
				    break;

                case AdState.AdInterstitialLoaded:
                    InterstitialLoaded = true;
				    shouldLog = shouldLog && InterstitialActivated;
				    break;
                
                case AdState.AdInterstitialLoadFailed:
                    InterstitialLoaded = false;
				    shouldLog = shouldLog && InterstitialActivated;
                    break;

                case AdState.AdInterstitialShown:
                    break;
                
                case AdState.AdInterstitialClicked:
                    break;
                
                case AdState.AdInterstitialClosed:
				    InterstitialActivated = false;
				    shouldLog = false;
                    break;
			}

			if (shouldLog)
				LogAdStateChanged();
		}

		public void RegisterPurchaseResults(GooglePurchase googlePurchase, PurchaseResult result, String error = "")
		{
			if (googlePurchase != null)
			{
				// All three purchase-result methods fill the shared purchase fields the same way:
				// from the Google record when one is present, otherwise the SKU and name come from
				// LastPurchase, the other fields are empty and PurchaseTime is 0.
				Sku = googlePurchase.productId;
				PackageName = googlePurchase.packageName;
				OrderId = googlePurchase.orderId;
				DeveloperPayload = googlePurchase.developerPayload;
				Type = googlePurchase.type;
				PurchaseTime = googlePurchase.purchaseTime;
				PurchaseState = googlePurchase.purchaseState.ToString();
				PurchaseToken = googlePurchase.purchaseToken;
				Signature = googlePurchase.signature;
			}
			else
			{
				// Reads LastPurchase, so a purchase must have been started before a result arrives
				// without a Google record.
				Sku = LastPurchase.Sku;
				PackageName = LastPurchase.Name;
				OrderId = String.Empty;
				DeveloperPayload = String.Empty;
				Type = String.Empty;
				PurchaseTime = 0;
				PurchaseState = String.Empty;
				PurchaseToken = String.Empty;
				Signature = String.Empty;
			}

			// Falls back to the stored SKU when the Google record carries an empty productId.
			if (String.IsNullOrEmpty(Sku))
				Sku = LastPurchase.Sku;
			PurchaseResult = result;
			PurchaseError = error;
			LogPurchaseResults();
		}

		public void RegisterPurchaseConsumptionResults(GooglePurchase googlePurchase, PurchaseConsumeResult result, String error = "")
		{
			if (googlePurchase != null)
			{
				Sku = googlePurchase.productId;
				PackageName = googlePurchase.packageName;
				OrderId = googlePurchase.orderId;
				DeveloperPayload = googlePurchase.developerPayload;
				Type = googlePurchase.type;
				PurchaseTime = googlePurchase.purchaseTime;
				PurchaseState = googlePurchase.purchaseState.ToString();
				PurchaseToken = googlePurchase.purchaseToken;
				Signature = googlePurchase.signature;
			}
			else
			{
				Sku = LastPurchase.Sku;
				PackageName = LastPurchase.Name;
				OrderId = String.Empty;
				DeveloperPayload = String.Empty;
				Type = String.Empty;
				PurchaseTime = 0;
				PurchaseState = String.Empty;
				PurchaseToken = String.Empty;
				Signature = String.Empty;
			}

			if (String.IsNullOrEmpty(Sku))
				Sku = LastPurchase.Sku;
			// Only the result, the error and the log call differ from RegisterPurchaseResults.
			PurchaseConsumptionResult = result;
			PurchaseConsumptionError = error;
			LogPurchaseConsumptionResults();
		}

		public void RegisterPurchaseValidationResults(GooglePurchase googlePurchase, PurchaseValidationResult result, String transactionID, String error = "")
		{
			if (googlePurchase != null)
			{
				Sku = googlePurchase.productId;
				PackageName = googlePurchase.packageName;
				OrderId = googlePurchase.orderId;
				DeveloperPayload = googlePurchase.developerPayload;
				Type = googlePurchase.type;
				PurchaseTime = googlePurchase.purchaseTime;
				PurchaseState = googlePurchase.purchaseState.ToString();
				PurchaseToken = googlePurchase.purchaseToken;
				Signature = googlePurchase.signature;
			}
			else
			{
				Sku = LastPurchase.Sku;
				PackageName = LastPurchase.Name;
				OrderId = String.Empty;
				DeveloperPayload = String.Empty;
				Type = String.Empty;
				PurchaseTime = 0;
				PurchaseState = String.Empty;
				PurchaseToken = String.Empty;
				Signature = String.Empty;
			}

			if (String.IsNullOrEmpty(Sku))
				Sku = LastPurchase.Sku;
			// TransactionID here is a separate member from the TransactionId that
			// RegisterValidationFailed sets.
			TransactionID = transactionID;
			PurchaseValidationResult = result;
			PurchaseValidationError = error;
			LogPurchaseValidationResults();
		}

        #endregion
	}
}
