/*
 * Passes this object to each analytics service's logging call, so each service takes its event
 * arguments from it, and sends player-profile fields to Infinario whenever login state, Facebook
 * id, energy or either currency changes. The constructor hooks the server and profile events, and
 * subclasses call the protected Log methods when each moment happens. Two one-time flags (first
 * run, registration done) and two full-screen ad counters are saved in player prefs and read
 * lazily into nullable caches. The banner depends on the highest opened level, and full-screen ads
 * depend on win and fail counters that reset when an ad fires. Dispose unhooks the event handlers
 * and drops the server reference.
 */
namespace Assets.Scripts.AppEngine.PlatformServices {
    using System;
    using System.CodeDom;
    using System.Collections.Generic;
    using System.Net.Security;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Assets.Scripts.AppEngine.Infrascructure.User;
    using Assets.Scripts.AppEngine.PlatformServices.AnalyticEvents;
    using Assets.Scripts.AppEngine.UserFileSystem;
    using Assets.Scripts.PlatformServices.AnalyticEvents;
    using Assets.Scripts.Server;
    using Prime31;
    using UnityEngine;

    internal abstract class AnalyticEventMediator : AnalyticEventArgsMediator, IDisposable
    {

        /// <summary>
        /// Every Log method checks this for null before use; the ad methods further down call it
        /// without a check.
        /// </summary>
        protected IPlatformServices PlatformServices;
        protected ServerTools ServerTools;
        protected IUserProfile UserProfile;

        public AnalyticEventMediator(IPlatformServices platformServices, ServerTools serverTools, IUserProfile userProfile)
        {
            PlatformServices = platformServices;
            ServerTools = serverTools;
            UserProfile = userProfile;
           
            // The handlers run when these publishers raise their events, so profile updates follow
            // login and currency changes without any call from a subclass.
            ServerTools.LoginStateChanged += LogLoginStateChanged;
            ServerTools.FbIdChanged += LogFbIdChanged;
            UserProfile.EnergyChanged += LogEnergyChanged;
            UserProfile.HardCurChanged += LogHardCurChanged;
            UserProfile.SoftCurChanged += LogSoftCurChanged;
        }
        
        private void LogFbIdChanged()
        {
            // Sends a full snapshot rather than only the id, so a newly linked Facebook identity
            // reaches Infinario together with current levels, currencies, energy and name.
            PlatformServices.InfinarioUpdateUserProfile(new Dictionary<string, object>
            {
	            { "Max Opened Level", MaxOpenedLevel },
	            { "Hero Level", HeroLevel },
	            { "Hard Currency", HardCurrency },
	            { "Soft Currency", SoftCurrency },
                { "Energy Left", EnergyLeft },
                { "Facebook Id", FacebookId },
                { "first_name", UserName }
            });
        }

        private void LogSoftCurChanged()
        {
            // Each of these three handlers sends only the single field that changed, read at the
            // moment the event fires.
            PlatformServices.InfinarioUpdateUserProfile("Soft Currency", SoftCurrency);
        }

        private void LogHardCurChanged()
        {
            PlatformServices.InfinarioUpdateUserProfile("Hard Currency", HardCurrency);
        }

        private void LogEnergyChanged()
        {
            PlatformServices.InfinarioUpdateUserProfile("Energy Left", EnergyLeft);
        }

        private void LogLoginStateChanged()
        {
            // Only a change to logged-in is reported; a change to logged-out raises the event but
            // logs nothing.
            if (ServerTools.IsLogged)
            {
                LogLoginCompleted();
            }
        }


        /// <summary>
        /// Null means the value has not yet been read from player prefs, so the prefs read happens
        /// at most once per instance.
        /// </summary>
        private bool? _registrationCompleted;
        private bool RegistrationCompleted
        {
            get
            {
                if (_registrationCompleted == null)
                {
                    _registrationCompleted = PlayerPrefsHelper.GetBoolean("registration_completed");
                }
                return _registrationCompleted.Value;
            }
            set
            {
                // Skips the prefs write when the cached value already matches. While the cache is
                // still null, comparing it with a bool gives false, so the first assignment always
                // persists.
                if (_registrationCompleted == value) return;
                _registrationCompleted = value;
                PlayerPrefsHelper.SetBoolean("registration_completed", _registrationCompleted.Value);
            }
        }

        /// <summary>
        /// Persisted first-launch flag, cached in the same way as RegistrationCompleted.
        /// </summary>
        private bool? _alreadyRun;
        private bool AlreadyRun
        {
            get
            {
                if (_alreadyRun == null)
                {
                    _alreadyRun = PlayerPrefsHelper.GetBoolean("already_run");
                }
                return _alreadyRun.Value;
            }
            set
            {
                if (_alreadyRun == value) return;
                _alreadyRun = value;
                PlayerPrefsHelper.SetBoolean("already_run", _alreadyRun.Value);
            }
        }

        protected void LogAppLaunched()
        {
            if (PlatformServices != null)
            {
                // The install and first-session events are sent only while the saved flag is
                // false.
                if (!AlreadyRun)
                {
                    try
                    {
                        PlatformServices.FbLogAppInstall();
                        PlatformServices.FlurryLogFirstSession(this);
                        PlatformServices.InfinarioLogFirstSession(this);
                        PlatformServices.MDLogFirstSession(this);
                        PlatformServices.InfinarioUpdateUserProfile("Platform", Platform);
                    }
                    finally
                    {
                        AlreadyRun = true;
                    }
                }
                // These calls run on every launch, the first one included.
                PlatformServices.FlurryLogAppLaunched();
                PlatformServices.MDLogAppLaunched();
                PlatformServices.InfinarioLogAppLaunched();
            
                // Refreshes the whole profile on each launch, including device fields that the
                // currency and energy handlers never send.
                PlatformServices.InfinarioUpdateUserProfile(new Dictionary<string, object> 
                { 
                    { "Max Opened Level", MaxOpenedLevel }, 
                    { "Platform", Platform },
                    { "Game Version", GameVersion },
                    { "Hero Level", HeroLevel },
                    { "Hard Currency", HardCurrency },
                    { "Soft Currency", SoftCurrency },
                    { "Energy Left", EnergyLeft },
                    { "Device", Device },
                    { "DeviceId", UniqueDeviceId }
                });
            }
        }

        protected void LogAppQuit()
        {
            if (PlatformServices != null)
            {
                PlatformServices.FlurryLogAppQuit();
                PlatformServices.InfinarioLogAppQuit();
            }
        }

        protected void LogLoginCompleted()
        {
            if (PlatformServices != null)
            {
                PlatformServices.InfinarioUpdateUserProfile(new Dictionary<string, object> 
                { 
                    { "Facebook Id", FacebookId },
                    { "first_name", UserName }
                });

                // Facebook gets the registration event once per install; later logins only refresh
                // the id and name above.
                if (!RegistrationCompleted)
                {
                    try
                    {
                        PlatformServices.FBLogRegistrationCompleted();
                    }
                    finally
                    {
                        RegistrationCompleted = true;
                    }
                }
            }
        }

        protected void LogLevelStarted()
        {
            if (PlatformServices != null)
            {
                // Each service receives this mediator and reads level details from its properties
                // when the call runs.
                PlatformServices.FlurryLogLevelStarted(this);
                PlatformServices.MDLogLevelStarted(this);
                PlatformServices.InfinarioLogLevelStarted(this);
            }
        }

        protected void LogLevelFinished()
        {
            if (PlatformServices != null)
            {
                PlatformServices.FlurryLogLevelFinished(this);
                PlatformServices.FlurryLogLevelFinishedShorten(this);
                PlatformServices.MDLogLevelFinished(this);
                PlatformServices.InfinarioLogLevelFinished(this);
                // Losses reach only Flurry, the MD logger and Infinario. A win also goes to
                // Facebook and AppsFlyer and pushes the updated Max Opened Level.
                if (HasWon)
                {
                    PlatformServices.FBLogLevelFinished(this);
                    PlatformServices.AppsFlyerLogLevelFinished(this);
                    PlatformServices.InfinarioUpdateUserProfile("Max Opened Level", MaxOpenedLevel);
                }
            }
        }

        protected void LogInAppPurchased()
        {
            if (PlatformServices != null)
            {
                PlatformServices.FlurryLogInAppPurchase(this);
                PlatformServices.MDLogInAppPurchase(this);
                PlatformServices.InfinarioLogInAppPurchase(this);
                PlatformServices.AppsFlyerLogInAppPurchase(this);
            }
        }

        protected void LogLevelUp()
        {
            if (PlatformServices != null)
            {
                PlatformServices.FlurryLogLevelUp(this);
                PlatformServices.MDLogLevelUp(this);
                PlatformServices.InfinarioLogLevelUp(this);
                PlatformServices.InfinarioUpdateUserProfile("Hero Level", HeroLevel);
            }
        }

        protected void LogCommonPurchase()
        {
            if (PlatformServices != null)
            {
                PlatformServices.FBLogPurchase(this);
                PlatformServices.InfinarioLogPurchase(this);
            }
        }

        protected void LogContinuePurchased()
        {
            if (PlatformServices != null)
            {
                PlatformServices.FlurryLogContinuePurchased(this);
                PlatformServices.MDLogContinuePurchased(this);
                PlatformServices.InfinarioLogContinuePurchased(this);
            }
        }

        protected void LogEnergyPurchased()
        {
            if (PlatformServices != null)
            {
                PlatformServices.FlurryLogEnergyPurchased(this);
                PlatformServices.MDLogEnergyPurchased(this);
                PlatformServices.InfinarioLogEnergyPurchased(this);
            }
        }

        protected void LogGearPurchased()
        {
            if (PlatformServices != null)
            {
                PlatformServices.FlurryLogGearPurchased(this);
                PlatformServices.MDLogGearPurchased(this);
                PlatformServices.InfinarioLogGearPurchased(this);
            }
        }

        protected void LogPurchaseResults()
        {
            if (PlatformServices != null)
            {
                PlatformServices.InfinarioLogPurchaseResults(this);
                // The outcome is always logged, but the validate event is sent only for
                // PurchaseResult.Succeded.
                if (PurchaseResult == PurchaseResult.Succeded)
                {
                    PlatformServices.InfinarioLogInAppPurchaseValidate(this);
                }
            }
        }

        protected void LogPurchaseConsumptionResults()
        {
            if (PlatformServices != null)
            {
                PlatformServices.InfinarioLogPurchaseConsumptionResults(this);
            }
        }

        protected void LogPurchaseValidationResults()
        {
            if (PlatformServices != null)
            {
                PlatformServices.InfinarioLogPurchaseValidationResults(this);
            }
        }

        protected void LogPurchaseValidationFailed()
        {
            if (PlatformServices != null)
            {
                // Validation failures also go to AppsFlyer, as completed in-app purchases do.
                PlatformServices.FlurryLogPurchaseValidationFailed(this);
                PlatformServices.MDLogPurchaseValidationFailed(this);
                PlatformServices.InfinarioLogPurchaseValidationFailed(this);
                PlatformServices.AppsFlyerLogPurchaseValidationFailed(this);
            }
        }

        protected void LogAdStateChanged()
        {
            if (PlatformServices != null)
            {
                PlatformServices.InfinarioLogAdStateChanged(this);
            }
        }

        #region Ad Related Code

        /// <summary>
        /// Subclasses can set this counter; this class only reads it and resets it to 0 when a
        /// full-screen ad is due.
        /// </summary>
        private int? _levelsFailForFullScreenAdCounter;
        protected int LevelsFailForFullScreenAdCounter
        {
            get
            {
                if (_levelsFailForFullScreenAdCounter == null)
                {
                    _levelsFailForFullScreenAdCounter = PlayerPrefsHelper.GetInt("levels_failed_for_full_screen_ad_counter");
                }

                return _levelsFailForFullScreenAdCounter.Value;
            }
            set
            {
                if (_levelsFailForFullScreenAdCounter == value) return;
                _levelsFailForFullScreenAdCounter = value;
                PlayerPrefsHelper.SetInt("levels_failed_for_full_screen_ad_counter", _levelsFailForFullScreenAdCounter.Value);
            }
        }

        /// <summary>
        /// Win counter for full-screen ads, stored under its own prefs key so that wins and losses
        /// are counted separately.
        /// </summary>
        private int? _levelsCompletedForFullScreenAdCounter;
        protected int LevelsCompletedForFullScreenAdCounter
        {
            get
            {
                if (_levelsCompletedForFullScreenAdCounter == null)
                {
                    _levelsCompletedForFullScreenAdCounter = PlayerPrefsHelper.GetInt("levels_completed_for_full_screen_ad_counter");
                }

                return _levelsCompletedForFullScreenAdCounter.Value;
            }
            set
            {
                if (_levelsCompletedForFullScreenAdCounter == value) return;
                _levelsCompletedForFullScreenAdCounter = value;
                PlayerPrefsHelper.SetInt("levels_completed_for_full_screen_ad_counter", _levelsCompletedForFullScreenAdCounter.Value);
            }
        }

        public bool NeedShowAdDependingOnLevel()
        {
            // Level 3 gives false and level 4 gives true, so the banner starts only after the
            // third opened level.
            int level = MaxOpenedLevel.RealNumber;
            return level > 3;
        }

        /// <summary>
        /// This is not a pure query, because returning true resets the matching counter. For
        /// example, a loss with the fail counter at 2 returns true and sets it to 0, so an
        /// immediate second call returns false. A win with the win counter at 4 returns false and
        /// leaves the counter unchanged.
        /// </summary>
        public bool NeedShowFullScreenAd(bool hasWon)
        {
            if (!hasWon)
            {
                if (LevelsFailForFullScreenAdCounter >= 2)
                {
                    LevelsFailForFullScreenAdCounter = 0;
                    return true;
                }
                return false;
            }
            if (LevelsCompletedForFullScreenAdCounter >= 5)
            {
                LevelsCompletedForFullScreenAdCounter = 0;
                return true;
            }
            return false;
        }

        protected void CheckTimeForFullScreenAd(bool hasWon)
        {
            if (NeedShowFullScreenAd(hasWon))
            {
                ShowFullScreenAd();
            }
        }

        protected void CheckTimeForAdBanner()
        {
            // Each check shows or hides the banner, so calling it on a low level actively hides a
            // banner that was showing earlier.
            if (NeedShowAdDependingOnLevel())
            {
                ShowAdBanner();
            }
            else
            {
                HideAdBanner();
            }
        }

        protected void ShowFullScreenAd()
        {
            // Passes this mediator, like the logging calls, while the banner calls take no
            // arguments.
            PlatformServices.AppodealShowFullscreenAd(this);
        }

        protected void ShowAdBanner()
        {
            PlatformServices.AppodealShowBanner();
        }
      
        protected void HideAdBanner()
        {
            PlatformServices.AppodealHideBanner();
        }

        protected void CheckTimeForVideoAd()
        {
        }


        public void ShowVideoAd()
        {
        }

        #endregion
        
        /// <summary>
        /// Makes Dispose idempotent: after the first call, further calls return at once.
        /// </summary>
        private bool _disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposing)
        {
            if (_disposed) return;
            // An exception while unsubscribing is swallowed, and finally still marks the object
            // disposed.
            try
            {
                if (ServerTools != null)
                {
                    // Clearing the reference means the null check above skips this block on any
                    // later path.
                    ServerTools.LoginStateChanged -= LogLoginStateChanged;
                    ServerTools.FbIdChanged -= LogFbIdChanged;
                    ServerTools = null;
                }
                if (UserProfile != null)
                {
                    UserProfile.EnergyChanged -= LogEnergyChanged;
                    UserProfile.HardCurChanged -= LogHardCurChanged;
                    UserProfile.SoftCurChanged -= LogSoftCurChanged;
                }
            }
            catch(Exception)
            {
            }
            finally
            {
                _disposed = true;
            }
        }

        ~AnalyticEventMediator()
        {
            // The finalizer passes false, but the body does not read the disposing flag, so both
            // paths run the same steps.
            Dispose(false);
        }
    }
}
