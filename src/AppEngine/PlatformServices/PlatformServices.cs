/*
 * Collects one singleton that turns game events into analytics calls for Flurry, MD, AppsFlyer,
 * Facebook and Infinario, and passes ad commands through to the Appodeal helpers it inherits.
 * Callers first call InitInstance once, then reach the object through Instance or through one of
 * its interfaces. Each analytics method follows the same path: reject a null args object by
 * throwing, copy the fields it needs into a new string-keyed dictionary under keys named for that
 * service, and hand the dictionary and an event name to a send helper in the base class. Any
 * exception raised while building or sending is caught and written to TaggedLoger under a tag for
 * that service, so a failed analytics call never stops gameplay code. The ad members have no such
 * guard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.PlatformServices.AnalyticEvents;
using Assets.Scripts.Shared.DebugTools;
using UnityEngine;

namespace Assets.Scripts.AppEngine.PlatformServices
{
    /// <summary>
    /// Implements many service interfaces on one object, so a caller holding only IFlurryEvents,
    /// IAppodealAdaptor or IPlatformServices still reaches this same instance. GetPlatformName and
    /// the IAppodealAdaptor members are explicit implementations, so they are visible only through
    /// those interfaces.
    /// </summary>
    public class PlatformServices : PlatformServicesHelper, IAppodealAdaptor, IAppsFlyerEvents, IFBEvents, IFlurryEvents, IInfinarioEvents, IMDEvents, IPlatformServices
    {
        /// <summary>
        /// Holds the single shared instance. It is written only by InitInstance and read by
        /// InitInstance and Instance; nothing here ever resets it to null.
        /// </summary>
        private static PlatformServices _instance;

        /// <summary>
        /// Protected, so code outside this class and its subclasses cannot build extra copies;
        /// InitInstance is the way to get the object.
        /// </summary>
        protected PlatformServices() { }

        /// <summary>
        /// Creates and initializes the instance on the first call and returns that same object on
        /// every later call, so repeated calls are harmless and Initialize runs at most once per
        /// successful creation.
        /// </summary>
        public static PlatformServices InitInstance()
        {
            if (_instance == null)
            {
                _instance = new PlatformServices();
                // The field is assigned before Initialize runs. Anything called during Initialize
                // that reads Instance therefore gets this object instead of the "instance is null"
                // exception.
                _instance.Initialize();
            }
            return _instance;
        }

        /// <summary>
        /// Hides the base class's Instance with the new modifier and exposes only the
        /// IPlatformServices view. Reading it before InitInstance throws a UnityException, so
        /// startup code must call InitInstance first.
        /// </summary>
        public static new IPlatformServices Instance
        {
            get
            {
                if (_instance == null)
                {
                    throw new UnityException("Platform Services instance is null");
                }

                return _instance;
            }
        }

        /// <summary>
        /// Runs the base class setup once, from InitInstance, before any event method is used.
        /// </summary>
        protected void Initialize()
        {
            // initialize general Platform services
            base.Initialize();
        }

        /// <summary>
        /// Returns at most 250 characters of text starting at start, so long error strings can be
        /// split across several event parameters. For a 600-character message: start 0 gives
        /// characters 0 to 249, start 250 gives 250 to 499, and start 500 gives the last 100,
        /// because Math.Min(250, 600 - 500) is 100.
        /// </summary>
        private static string GetErrorChunk(string text, int start)
        {
            const int chunkLength = 250;
            // When start is at or beyond the end of the text, the result is an empty string rather
            // than an exception. For example, a 300-character text with start 500 gives an empty
            // string. A null text throws NullReferenceException on text.Length.
            return text.Length > start ? text.Substring(start, Math.Min(chunkLength, text.Length - start)) : string.Empty;
        }

        #region IPlatformServices

        #region commands

        #region Flurry
        /// <summary>
        /// Sends a parameterless "App Launched" event to Flurry. Any failure is logged under
        /// "#Flurry" and not rethrown.
        /// </summary>
        public void FlurryLogAppLaunched()
        {
            try
            {
                FlurryLogEvent("App Launched");
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Flurry", string.Format("{0} Exception: {1}", "FlurryLogAppLaunched", ex), 1);
            }
        }

        /// <summary>
        /// Closes the Flurry session through the base helper instead of sending a named event.
        /// Failures are only logged, so quit handling continues either way.
        /// </summary>
        public void FlurryLogAppQuit()
        {
            try
            {
                EndFlurrySession();
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Flurry", string.Format("{0} Exception: {1}", "FlurryLogAppQuit", ex), 1);
            }
        }

        /// <summary>
        /// Reports a level start to Flurry. The null check sits outside the try block, so a null
        /// args object throws ArgumentException to the caller, while errors from reading properties
        /// or sending are caught and logged.
        /// </summary>
        public void FlurryLogLevelStarted(ILogLevelStartedArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            // Everything from here on is guarded. An exception thrown by any args property getter
            // or by FlurryLogEvent ends this event without sending a partial dictionary, and it is
            // logged instead.
            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                AddArg(argsDictionary, "Current Level", args.LevelNumber);
                // LevelStartType is sent as its enum name through ToString, so renaming an enum
                // member changes the value recorded in Flurry.
                AddArg(argsDictionary, "Cause", args.LevelStartType.ToString());
                AddArg(argsDictionary, "Energy Left", args.EnergyLeft);
                AddArg(argsDictionary, "Hard Currency", args.HardCurrency);
                AddArg(argsDictionary, "Soft Currency", args.SoftCurrency);
                AddArg(argsDictionary, "Game Version", args.GameVersion);
                FlurryLogEvent("Level Started", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Flurry", string.Format("{0} Exception: {1}", "FlurryLogLevelStarted", ex), 1);
            }
        }

        /// <summary>
        /// Reports the first session to Flurry with platform, device, game version and user id. The
        /// same four keys and event name are reused by InfinarioLogFirstSession, while the MD
        /// version uses game_version and user_id.
        /// </summary>
        public void FlurryLogFirstSession(ILogFirstSessionArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Platform", args.Platform);
                AddArg(argsDictionary, "Device", args.Device);
                AddArg(argsDictionary, "Game Version", args.GameVersion);
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                FlurryLogEvent("First Session", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Flurry", string.Format("{0} Exception: {1}", "FlurryLogFirstSession", ex), 1);
            }
        }

        /// <summary>
        /// Builds the full Flurry level-finished event. Of the gear fields it sends only the body
        /// slot, and HasWon and LoggedInFB are passed to AddArg as they are, not turned into 1 or 0
        /// as the MD methods do.
        /// </summary>
        public void FlurryLogLevelFinished(ILogLevelFinishedFlurryArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                AddArg(argsDictionary, "Current Level", args.LastLevelPlayed);
                AddArg(argsDictionary, "Hero Level", args.HeroLevel);
                AddArg(argsDictionary, "Has Won", args.HasWon);
                AddArg(argsDictionary, "Moves Left", args.KeptMoves);
                AddArg(argsDictionary, "Gear Equipment Body", args.GearEquipmentBody);
                AddArg(argsDictionary, "Logged In FB", args.LoggedInFB);
                AddArg(argsDictionary, "Hard Currency", args.HardCurrency);
                AddArg(argsDictionary, "Soft Currency", args.SoftCurrency);
                FlurryLogEvent("Level Finished", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Flurry", string.Format("{0} Exception: {1}", "FlurryLogLevelFinished", ex), 1);
            }
        }

        /// <summary>
        /// Sends the same fields as FlurryLogLevelFinished under the event name "Level Finished
        /// Shorten", except that a single "Gear Equipment Set" value replaces the body-slot gear
        /// field. Dashboards that read one event will not see the other.
        /// </summary>
        public void FlurryLogLevelFinishedShorten(ILogLevelFinishedShortenFlurryArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                AddArg(argsDictionary, "Current Level", args.LastLevelPlayed);
                AddArg(argsDictionary, "Hero Level", args.HeroLevel);
                AddArg(argsDictionary, "Has Won", args.HasWon);
                AddArg(argsDictionary, "Moves Left", args.KeptMoves);
                AddArg(argsDictionary, "Gear Equipment Set", args.GearEquipmentSet);
                AddArg(argsDictionary, "Logged In FB", args.LoggedInFB);
                AddArg(argsDictionary, "Hard Currency", args.HardCurrency);
                AddArg(argsDictionary, "Soft Currency", args.SoftCurrency);
                FlurryLogEvent("Level Finished Shorten", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Flurry", string.Format("{0} Exception: {1}", "FlurryLogLevelFinishedShorten", ex), 1);
            }
        }

        /// <summary>
        /// Reports an in-app purchase to Flurry with progress, spend, currencies before purchase
        /// and the sku. InfinarioLogInAppPurchase builds the same keys from the same args type.
        /// </summary>
        public void FlurryLogInAppPurchase(ILogInAppPurchaseArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                AddArg(argsDictionary, "Current Level", args.LastLevelPlayed);
                AddArg(argsDictionary, "Max Opened Level", args.MaxOpenedLevel);
                AddArg(argsDictionary, "Hero Level", args.HeroLevel);
                AddArg(argsDictionary, "Money Spent", args.MoneySpent);
                AddArg(argsDictionary, "Logged In FB", args.LoggedInFB);
                AddArg(argsDictionary, "Hard Currency before Purchase", args.HardCurrencyBeforePurchase);
                AddArg(argsDictionary, "Soft Currency before Purchase", args.SoftCurrencyBeforePurchase);
                AddArg(argsDictionary, "Sku", args.sku);
                FlurryLogEvent("InApp Purchase", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Flurry", string.Format("{0} Exception: {1}", "FlurryLogInAppPurchase", ex), 1);
            }
        }

        /// <summary>
        /// Reuses the in-app purchase args type but sends only user id, current level, max opened
        /// level and hero level as "Level Up"; the spend and currency fields on args are ignored
        /// here.
        /// </summary>
        public void FlurryLogLevelUp(ILogInAppPurchaseArgs args)
        {
            if (args == null)
                throw new ArgumentException("args can't be null", "args");

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                AddArg(argsDictionary, "Current Level", args.LastLevelPlayed);
                AddArg(argsDictionary, "Max Opened Level", args.MaxOpenedLevel);
                AddArg(argsDictionary, "Hero Level", args.HeroLevel);
                FlurryLogEvent("Level Up", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Flurry", string.Format("{0} Exception: {1}", "FlurryLogInAppPurchase", ex), 1);
            }
        }

        /// <summary>
        /// Reports a purchased continue to Flurry.
        /// </summary>
        public void FlurryLogContinuePurchased(ILogContinuePurchasedArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                AddArg(argsDictionary, "Current Level", args.LastLevelPlayed);
                AddArg(argsDictionary, "Max Opened Level", args.MaxOpenedLevel);
                AddArg(argsDictionary, "Hero Level", args.HeroLevel);
                // ContinueType is sent as its enum name in lower case. For example, a member named
                // Moves would be recorded as "moves", so event values stay the same if only the
                // casing of the enum member changes.
                AddArg(argsDictionary, "Continue Type", args.ContinueType.ToString().ToLower());
                AddArg(argsDictionary, "Logged In FB", args.LoggedInFB);
                FlurryLogEvent("Continue Purchased", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Flurry", string.Format("{0} Exception: {1}", "FlurryLogInAppPurchase", ex), 1);
            }
        }

        /// <summary>
        /// Reports an energy purchase with the shared progress fields and the Facebook login flag;
        /// nothing about the amount or price is included.
        /// </summary>
        public void FlurryLogEnergyPurchased(ILogEnergyPurchasedArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                AddArg(argsDictionary, "Current Level", args.LastLevelPlayed);
                AddArg(argsDictionary, "Max Opened Level", args.MaxOpenedLevel);
                AddArg(argsDictionary, "Hero Level", args.HeroLevel);
                AddArg(argsDictionary, "Logged In FB", args.LoggedInFB);
                FlurryLogEvent("Energy Purchased", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Flurry", string.Format("{0} Exception: {1}", "FlurryLogInAppPurchase", ex), 1);
            }
        }

        /// <summary>
        /// Reports a gear purchase to Flurry, adding the Gear value from args to the shared
        /// progress fields.
        /// </summary>
        public void FlurryLogGearPurchased(ILogGearPurchasedArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                AddArg(argsDictionary, "Current Level", args.LastLevelPlayed);
                AddArg(argsDictionary, "Max Opened Level", args.MaxOpenedLevel);
                AddArg(argsDictionary, "Hero Level", args.HeroLevel);
                AddArg(argsDictionary, "Gear", args.Gear);
                AddArg(argsDictionary, "Logged In FB", args.LoggedInFB);
                FlurryLogEvent("Gear Purchased", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Flurry", string.Format("{0} Exception: {1}", "FlurryLogInAppPurchase", ex), 1);
            }
        }

        /// <summary>
        /// Records a failed purchase validation with user id, sku and transaction id so the failed
        /// order can be traced. MD, AppsFlyer and Infinario each have a matching method fed by the
        /// same args type.
        /// </summary>
        public void FlurryLogPurchaseValidationFailed(ILogPurchaseValidationFailedArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                AddArg(argsDictionary, "Sku", args.sku);
                AddArg(argsDictionary, "Transaction", args.TransactionId);
                FlurryLogEvent("Purchase Validation Failed", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Flurry", string.Format("{0} Exception: {1}", "FlurryLogPurchaseValidationFailed", ex), 1);
            }
        }

        /// <summary>
        /// Sends an error to Flurry using errorId as the event name itself, not as a parameter.
        /// Message and stack trace are each cut into three 250-character parameters, so at most the
        /// first 750 characters of each are recorded and the rest is dropped.
        /// </summary>
        public void FlurryLogError(string errorId, string message, object target, string stackTrace)
        {
            try
            {
                var argsDictionary = new Dictionary<string, string>();
                // The three chunks are consecutive slices of the message. A 400-character message
                // fills ErrorMessage with characters 0 to 249 and ErrorMessage1 with 250 to 399,
                // and ErrorMessage2 gets an empty string.
                AddArg(argsDictionary, "ErrorMessage", GetErrorChunk(message, 0));
                AddArg(argsDictionary, "ErrorMessage1", GetErrorChunk(message, 250));
                AddArg(argsDictionary, "ErrorMessage2", GetErrorChunk(message, 500));
                AddArg(argsDictionary, "StackTrace", GetErrorChunk(stackTrace, 0));
                AddArg(argsDictionary, "StackTrace1", GetErrorChunk(stackTrace, 250));
                AddArg(argsDictionary, "StackTrace2", GetErrorChunk(stackTrace, 500));
                // target.ToString() needs a non-null target. A null target, message or stackTrace
                // raises an exception inside the try block, so the error event is not sent and
                // only the logger entry remains.
                AddArg(argsDictionary, "ErrorTarget", target.ToString());
                // Because the event name comes from the caller, every distinct errorId shows up in
                // Flurry as a separate event type.
                FlurryLogEvent(errorId, argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Flurry", string.Format("{0} Exception: {1}", "FlurryLogPurchaseValidationFailed", ex), 1);
            }
        }
        #endregion

        #region MDE
        /// <summary>
        /// Sends the MD launch event with no parameters. Unlike the other analytics methods it has
        /// no try block, so an exception from building the CustomEvent or from MDLogEvent
        /// propagates to the caller.
        /// </summary>
        public void MDLogAppLaunched()
        {
            MDLogEvent(new CustomEvent("AppLaunchedEvent"));
        }

        /// <summary>
        /// Reports the first session to MD, wrapping the parameters in a CustomEvent. The device
        /// keys stay capitalised, while game version and user id use the lower snake_case keys that
        /// the other MD events use.
        /// </summary>
        public void MDLogFirstSession(ILogFirstSessionArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Platform", args.Platform);
                AddArg(argsDictionary, "Device", args.Device);
                AddArg(argsDictionary, "game_version", args.GameVersion);
                AddArg(argsDictionary, "user_id", args.UniqueUserId);
                MDLogEvent(new CustomEvent("FirstSessionEvent", argsDictionary));
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#MD", string.Format("{0} Exception: {1}", "MDLogFirstSession", ex), 1);
            }
        }

        /// <summary>
        /// Reports a level start to MD with the same values as the Flurry and Infinario versions
        /// but lower snake_case keys, for example current_level instead of "Current Level".
        /// </summary>
        public void MDLogLevelStarted(ILogLevelStartedArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "user_id", args.UniqueUserId);
                AddArg(argsDictionary, "current_level", args.LevelNumber);
                AddArg(argsDictionary, "cause", args.LevelStartType.ToString());
                AddArg(argsDictionary, "energy_left", args.EnergyLeft);
                AddArg(argsDictionary, "hard_currency", args.HardCurrency);
                AddArg(argsDictionary, "soft_currency", args.SoftCurrency);
                AddArg(argsDictionary, "game_version", args.GameVersion);
                MDLogEvent(new CustomEvent("LevelStartedEvent", argsDictionary));
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#MD", string.Format("{0} Exception: {1}", "MDLogLevelStarted", ex), 1);
            }
        }

        /// <summary>
        /// Builds the most detailed MD event. It adds objective pieces left, all four gear slots,
        /// health and energy left, and the start cause to the usual progress and currency fields.
        /// </summary>
        public void MDLogLevelFinished(ILogLevelFinishedMDArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "user_id", args.UniqueUserId);
                AddArg(argsDictionary, "current_level", args.LastLevelPlayed);
                AddArg(argsDictionary, "max_opened_level", args.MaxOpenedLevel);
                AddArg(argsDictionary, "hero_level", args.HeroLevel);
                // MD receives booleans as integers: HasWon true becomes 1 and false becomes 0. The
                // same rule applies to logged_in_fb in every MD method, while the Flurry and
                // Infinario methods pass the bool itself.
                AddArg(argsDictionary, "has_won", args.HasWon ? 1 : 0);
                AddArg(argsDictionary, "moves_left", args.KeptMoves);
                AddArg(argsDictionary, "objective_pieces_left", args.ObjectivePiecesLeft);
                AddArg(argsDictionary, "gear_equipment_body", args.GearEquipmentBody);
                AddArg(argsDictionary, "gear_equipment_helm", args.GearEquipmentHelm);
                AddArg(argsDictionary, "gear_equipment_weapon", args.GearEquipmentWeapon);
                AddArg(argsDictionary, "gear_equipment_shield", args.GearEquipmentShield);
                AddArg(argsDictionary, "logged_in_fb", args.LoggedInFB ? 1 : 0);
                AddArg(argsDictionary, "hard_currency", args.HardCurrency);
                AddArg(argsDictionary, "soft_currency", args.SoftCurrency);
                AddArg(argsDictionary, "health_left", args.HealthLeft);
                AddArg(argsDictionary, "energy_left", args.EnergyLeft);
                AddArg(argsDictionary, "cause", args.LevelStartType.ToString());
                MDLogEvent(new CustomEvent("LevelFinishedEvent", argsDictionary));
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#MD", string.Format("{0} Exception: {1}", "MDLogLevelFinished", ex), 1);
            }
        }

        /// <summary>
        /// Reports an in-app purchase to MD using its own args type, with the same fields as the
        /// Flurry purchase event but snake_case keys and logged_in_fb as 1 or 0.
        /// </summary>
        public void MDLogInAppPurchase(ILogMDInAppPurchaseArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "user_id", args.UniqueUserId);
                AddArg(argsDictionary, "current_level", args.LastLevelPlayed);
                AddArg(argsDictionary, "max_opened_level", args.MaxOpenedLevel);
                AddArg(argsDictionary, "hero_level", args.HeroLevel);
                AddArg(argsDictionary, "money_spent", args.MoneySpent);
                AddArg(argsDictionary, "logged_in_fb", args.LoggedInFB ? 1 : 0);
                AddArg(argsDictionary, "hard_currency_before_purchase", args.HardCurrencyBeforePurchase);
                AddArg(argsDictionary, "soft_currency_before_purchase", args.SoftCurrencyBeforePurchase);
                // The sku is stored with Dictionary.Add instead of AddArg, so it goes in exactly
                // as given. The key is new in this freshly built dictionary, so Add cannot hit a
                // duplicate-key exception here.
                argsDictionary.Add("sku", args.sku);
                MDLogEvent(new CustomEvent("InAppPurchaseEvent", argsDictionary));
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#MD", string.Format("{0} Exception: {1}", "MDLogInAppPurchase", ex), 1);
            }
        }

        /// <summary>
        /// Sends MD the four progress fields as "LevelUpEvent", reading them from the in-app
        /// purchase args type just as the Flurry and Infinario level-up methods do.
        /// </summary>
        public void MDLogLevelUp(ILogInAppPurchaseArgs args)
        {
            if (args == null)
                throw new ArgumentException("args can't be null", "args");

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "user_id", args.UniqueUserId);
                AddArg(argsDictionary, "current_level", args.LastLevelPlayed);
                AddArg(argsDictionary, "max_opened_level", args.MaxOpenedLevel);
                AddArg(argsDictionary, "hero_level", args.HeroLevel);
                MDLogEvent(new CustomEvent("LevelUpEvent", argsDictionary));
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#MD", string.Format("{0} Exception: {1}", "MDLogLevelUp", ex), 1);
            }
        }

        /// <summary>
        /// Reports a purchased continue to MD. The continue type goes under the key
        /// continue_type_key, lower-cased from its enum name, unlike the "Continue Type" key used
        /// for Flurry and Infinario.
        /// </summary>
        public void MDLogContinuePurchased(ILogContinuePurchasedArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "user_id", args.UniqueUserId);
                AddArg(argsDictionary, "current_level", args.LastLevelPlayed);
                AddArg(argsDictionary, "max_opened_level", args.MaxOpenedLevel);
                AddArg(argsDictionary, "hero_level", args.HeroLevel);
                AddArg(argsDictionary, "continue_type_key", args.ContinueType.ToString().ToLower());
                AddArg(argsDictionary, "logged_in_fb", args.LoggedInFB ? 1 : 0);
                MDLogEvent(new CustomEvent("ContinuePurchasedEvent", argsDictionary));
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#MD", string.Format("{0} Exception: {1}", "MDLogContinuePurchased", ex), 1);
            }
        }

        /// <summary>
        /// Reports an energy purchase to MD under the event name "EnergyPurchaseEQEvent", with the
        /// progress fields and the login flag as 1 or 0.
        /// </summary>
        public void MDLogEnergyPurchased(ILogEnergyPurchasedArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "user_id", args.UniqueUserId);
                AddArg(argsDictionary, "current_level", args.LastLevelPlayed);
                AddArg(argsDictionary, "max_opened_level", args.MaxOpenedLevel);
                AddArg(argsDictionary, "hero_level", args.HeroLevel);
                AddArg(argsDictionary, "logged_in_fb", args.LoggedInFB ? 1 : 0);
                MDLogEvent(new CustomEvent("EnergyPurchaseEQEvent", argsDictionary));
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#MD", string.Format("{0} Exception: {1}", "MDLogEnergyPurchased", ex), 1);
            }
        }

        /// <summary>
        /// Reports a gear purchase to MD under "GearPurchaseEQEvent", with the Gear value alongside
        /// the progress fields.
        /// </summary>
        public void MDLogGearPurchased(ILogGearPurchasedArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "user_id", args.UniqueUserId);
                AddArg(argsDictionary, "current_level", args.LastLevelPlayed);
                AddArg(argsDictionary, "max_opened_level", args.MaxOpenedLevel);
                AddArg(argsDictionary, "hero_level", args.HeroLevel);
                AddArg(argsDictionary, "gear", args.Gear);
                AddArg(argsDictionary, "logged_in_fb", args.LoggedInFB ? 1 : 0);
                MDLogEvent(new CustomEvent("GearPurchaseEQEvent", argsDictionary));
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#MD", string.Format("{0} Exception: {1}", "MDLogGearPurchased", ex), 1);
            }
        }

        /// <summary>
        /// Reports a failed validation to MD under the name "AppPurchaseVerificationFailedEvent",
        /// with snake_case keys for user id, sku and transaction.
        /// </summary>
        public void MDLogPurchaseValidationFailed(ILogPurchaseValidationFailedArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "user_id", args.UniqueUserId);
                AddArg(argsDictionary, "sku", args.sku);
                AddArg(argsDictionary, "transaction", args.TransactionId);
                MDLogEvent(new CustomEvent("AppPurchaseVerificationFailedEvent", argsDictionary));
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#MD", string.Format("{0} Exception: {1}", "MDLogPurchaseValidationFailed", ex), 1);
            }
        }

        #endregion

        #region AppsFlyer
        /// <summary>
        /// Sends AppsFlyer one event per level instead of a level parameter. The only payload is
        /// the fixed value "Complete".
        /// </summary>
        public void AppsFlyerLogLevelFinished(ILogLevelFinishedAppsFlyerArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                const string eventName = @"{0}_level_complete";
                // The level's RealNumber is put into the name. For example, RealNumber 12 gives
                // the event "12_level_complete", so each level shows up as its own event name in
                // AppsFlyer.
                var formattedEventName = string.Format(eventName, args.LastLevelPlayed.RealNumber);
                AppsFlyerTrackEvent(formattedEventName, "Complete");
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#AppsFlyer", string.Format("{0} Exception: {1}", "AppsFlyerLogLevelFinished", ex), 1);
            }
        }

        /// <summary>
        /// Reports an in-app purchase to AppsFlyer with the amount spent as the only value. Level,
        /// sku and currency fields on args are not sent.
        /// </summary>
        public void AppsFlyerLogInAppPurchase(ILogInAppPurchaseArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                // Formatting with the invariant culture keeps the decimal separator a dot on every
                // device. For example, 4.99 is sent as "4.99" even where the locale would print
                // "4,99".
                AppsFlyerTrackEvent("InAppPurchaseEvent", args.MoneySpent.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#AppsFlyer", string.Format("{0} Exception: {1}", "AppsFlyerLogInAppPurchase", ex), 1);
            }
        }

        /// <summary>
        /// Sends AppsFlyer a failed-validation event whose single value combines sku and
        /// transaction id.
        /// </summary>
        public void AppsFlyerLogPurchaseValidationFailed(ILogPurchaseValidationFailedArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                // Joins the two identifiers with an underscore. Sku "pack1" with transaction "42"
                // gives "pack1_42", so the pair can be split again only if the sku itself has no
                // underscore after the intended split point.
                var purchaseInfo = string.Format("{0}_{1}", args.sku, args.TransactionId);
                AppsFlyerTrackEvent("PurchaseValidationFailedEvent", purchaseInfo);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#AppsFlyer", string.Format("{0} Exception: {1}", "AppsFlyerLogPurchaseValidationFailed", ex), 1);
            }
        }
        #endregion

        #region FB
        /// <summary>
        /// Sends a custom Facebook install event with no parameters; null is passed to FbLogEvent
        /// in place of a parameter dictionary.
        /// </summary>
        public void FbLogAppInstall()
        {
            try
            {
                FbLogEvent(@"AppInstallCustom", null);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#FB", string.Format("{0} Exception: {1}", "FbLogAppInstall", ex), 1);
            }
        }

        /// <summary>
        /// Reports a finished level to Facebook as "fb_mobile_level_achieved", with the level under
        /// the "fb_level" parameter.
        /// </summary>
        public void FBLogLevelFinished(ILogLevelFinishedFBArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                // Facebook parameters are collected in an object-valued dictionary, unlike the
                // string-valued ones used for the other services, so this call uses AddArg's
                // object-dictionary form.
                var argsDictionary = new Dictionary<string, object>();
                AddArg(argsDictionary, "fb_level", args.LastLevelPlayed);
                FbLogEvent(@"fb_mobile_level_achieved", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#FB", string.Format("{0} Exception: {1}", "LogLevelFinishedFB", ex), 1);
            }
        }

        /// <summary>
        /// Passes the purchase amount and currency straight to the base purchase helper; no
        /// dictionary or event name is built here.
        /// </summary>
        public void FBLogPurchase(ILogFBPurchaseArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                FbLogPurchaseEvent(args.PurchaseCostAmmount, args.PurchaseCostCurrency);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#FB", string.Format("{0} Exception: {1}", "FBLogPurchase", ex), 1);
            }
        }

        /// <summary>
        /// Sends the parameterless "fb_mobile_complete_registration" event; any failure is logged
        /// under "#FB".
        /// </summary>
        public void FBLogRegistrationCompleted()
        {
            try
            {
                FbLogEvent(@"fb_mobile_complete_registration", null);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#FB", string.Format("{0} Exception: {1}", "FBLogRegistrationCompleted", ex), 1);
            }
        }
        #endregion

        #region Infrinario
        /// <summary>
        /// Sends a parameterless "App Launched" event to Infinario, passing null in place of a
        /// parameter dictionary.
        /// </summary>
        public void InfinarioLogAppLaunched()
        {
            try
            {
                InfinarioLogEvent("App Launched", null);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Infinario", string.Format("{0} Exception: {1}", "InfinarioLogAppLaunched", ex), 1);
            }
        }

        /// <summary>
        /// Ends the Infinario session through the base helper, mirroring FlurryLogAppQuit. Failures
        /// are logged under "#Infinario" and not rethrown.
        /// </summary>
        public void InfinarioLogAppQuit()
        {
            try
            {
                EndInfinarioSession();
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Infinario", string.Format("{0} Exception: {1}", "InfinarioLogAppQuit", ex), 1);
            }
        }

        /// <summary>
        /// Reports the first session to Infinario with the same keys and event name as the Flurry
        /// version.
        /// </summary>
        public void InfinarioLogFirstSession(ILogFirstSessionArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Platform", args.Platform);
                AddArg(argsDictionary, "Device", args.Device);
                AddArg(argsDictionary, "Game Version", args.GameVersion);
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                InfinarioLogEvent("First Session", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Infinario", string.Format("{0} Exception: {1}", "InfinarioLogFirstSession", ex), 1);
            }
        }

        /// <summary>
        /// Reports a level start to Infinario with the same keys and event name as
        /// FlurryLogLevelStarted, so both services receive matching data for one start.
        /// </summary>
        public void InfinarioLogLevelStarted(ILogLevelStartedArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                AddArg(argsDictionary, "Current Level", args.LevelNumber);
                AddArg(argsDictionary, "Cause", args.LevelStartType.ToString());
                AddArg(argsDictionary, "Energy Left", args.EnergyLeft);
                AddArg(argsDictionary, "Hard Currency", args.HardCurrency);
                AddArg(argsDictionary, "Soft Currency", args.SoftCurrency);
                AddArg(argsDictionary, "Game Version", args.GameVersion);
                InfinarioLogEvent("Level Started", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Infinario", string.Format("{0} Exception: {1}", "InfinarioLogLevelStarted", ex), 1);
            }
        }

        /// <summary>
        /// Takes the MD level-finished args type, not the Flurry one, so Infinario gets the full
        /// detail: objective pieces, all four gear slots, health, energy and cause. The booleans
        /// are passed as they are, not as 1 or 0.
        /// </summary>
        public void InfinarioLogLevelFinished(ILogLevelFinishedMDArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                AddArg(argsDictionary, "Current Level", args.LastLevelPlayed);
                AddArg(argsDictionary, "Max Opened Level", args.MaxOpenedLevel);
                AddArg(argsDictionary, "Hero Level", args.HeroLevel);
                AddArg(argsDictionary, "Has Won", args.HasWon);
                AddArg(argsDictionary, "Moves Left", args.KeptMoves);
                AddArg(argsDictionary, "Objective Pieces Left", args.ObjectivePiecesLeft);
                AddArg(argsDictionary, "Gear Equipment Body", args.GearEquipmentBody);
                AddArg(argsDictionary, "Gear Equipment Helm", args.GearEquipmentHelm);
                AddArg(argsDictionary, "Gear Equipment Weapon", args.GearEquipmentWeapon);
                AddArg(argsDictionary, "Gear Equipment Shield", args.GearEquipmentShield);
                AddArg(argsDictionary, "Logged In FB", args.LoggedInFB);
                AddArg(argsDictionary, "Hard Currency", args.HardCurrency);
                AddArg(argsDictionary, "Soft Currency", args.SoftCurrency);
                AddArg(argsDictionary, "Health Left", args.HealthLeft);
                AddArg(argsDictionary, "Energy Left", args.EnergyLeft);
                AddArg(argsDictionary, "Cause", args.LevelStartType.ToString());
                InfinarioLogEvent("Level Finished", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Infinario", string.Format("{0} Exception: {1}", "InfinarioLogLevelFinished", ex), 1);
            }
        }

        /// <summary>
        /// Reports an in-app purchase to Infinario with the same keys and event name as
        /// FlurryLogInAppPurchase.
        /// </summary>
        public void InfinarioLogInAppPurchase(ILogInAppPurchaseArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                AddArg(argsDictionary, "Current Level", args.LastLevelPlayed);
                AddArg(argsDictionary, "Max Opened Level", args.MaxOpenedLevel);
                AddArg(argsDictionary, "Hero Level", args.HeroLevel);
                AddArg(argsDictionary, "Money Spent", args.MoneySpent);
                AddArg(argsDictionary, "Logged In FB", args.LoggedInFB);
                AddArg(argsDictionary, "Hard Currency before Purchase", args.HardCurrencyBeforePurchase);
                AddArg(argsDictionary, "Soft Currency before Purchase", args.SoftCurrencyBeforePurchase);
                AddArg(argsDictionary, "Sku", args.sku);
                InfinarioLogEvent("InApp Purchase", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Infinario", string.Format("{0} Exception: {1}", "InfinarioLogInAppPurchase", ex), 1);
            }
        }

        /// <summary>
        /// Extends the in-app purchase fields with payment_system, product_id and purchase_token,
        /// taken from the validation args, and sends them as one event.
        /// </summary>
        public void InfinarioLogInAppPurchaseValidate(ILogInAppPurchaseInfinarioValidateArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var infinarioArgsDictionary = new Dictionary<string, string>();
                AddArg(infinarioArgsDictionary, "Uuid", args.UniqueUserId);
                AddArg(infinarioArgsDictionary, "Current Level", args.LastLevelPlayed);
                AddArg(infinarioArgsDictionary, "Max Opened Level", args.MaxOpenedLevel);
                AddArg(infinarioArgsDictionary, "Hero Level", args.HeroLevel);
                AddArg(infinarioArgsDictionary, "Money Spent", args.MoneySpent);
                AddArg(infinarioArgsDictionary, "Logged In FB", args.LoggedInFB);
                AddArg(infinarioArgsDictionary, "Hard Currency before Purchase", args.HardCurrencyBeforePurchase);
                AddArg(infinarioArgsDictionary, "Soft Currency before Purchase", args.SoftCurrencyBeforePurchase);
                AddArg(infinarioArgsDictionary, "Sku", args.sku);
                AddArg(infinarioArgsDictionary, "payment_system", args.payment_system);
                AddArg(infinarioArgsDictionary, "product_id", args.product_id);
                AddArg(infinarioArgsDictionary, "purchase_token", args.purchase_token);
                // Uses the event name "hard_purchase", so these records are separate from the
                // "InApp Purchase" events sent by InfinarioLogInAppPurchase.
                InfinarioLogEvent("hard_purchase", infinarioArgsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Infinario", string.Format("{0} Exception: {1}", "InfinarioLogInAppPurchaseValidate", ex), 1);
            }
        }

        /// <summary>
        /// Passes amount, currency, purchase name and purchase type straight to the base Infinario
        /// purchase helper instead of building a dictionary here.
        /// </summary>
        public void InfinarioLogPurchase(ILogInfinarioPurchaseArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                InfinarioLogPurchaseEvent(args.PurchaseCostAmmount, args.PurchaseCostCurrency, args.PurchaseName, args.PurchaseType);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Infinario", string.Format("{0} Exception: {1}", "InfinarioLogPurchase", ex), 1);
            }
        }

        /// <summary>
        /// Sends Infinario the same four progress fields as the other level-up methods, under
        /// "Level Up".
        /// </summary>
        public void InfinarioLogLevelUp(ILogInAppPurchaseArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                AddArg(argsDictionary, "Current Level", args.LastLevelPlayed);
                AddArg(argsDictionary, "Max Opened Level", args.MaxOpenedLevel);
                AddArg(argsDictionary, "Hero Level", args.HeroLevel);
                InfinarioLogEvent("Level Up", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Infinario", string.Format("{0} Exception: {1}", "InfinarioLogInAppPurchase", ex), 1);
            }
        }

        /// <summary>
        /// Reports a purchased continue to Infinario, with the continue type lower-cased as in the
        /// Flurry version.
        /// </summary>
        public void InfinarioLogContinuePurchased(ILogContinuePurchasedArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                AddArg(argsDictionary, "Current Level", args.LastLevelPlayed);
                AddArg(argsDictionary, "Max Opened Level", args.MaxOpenedLevel);
                AddArg(argsDictionary, "Hero Level", args.HeroLevel);
                AddArg(argsDictionary, "Continue Type", args.ContinueType.ToString().ToLower());
                AddArg(argsDictionary, "Logged In FB", args.LoggedInFB);
                InfinarioLogEvent("Continue Purchased", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Infinario", string.Format("{0} Exception: {1}", "InfinarioLogInAppPurchase", ex), 1);
            }
        }

        /// <summary>
        /// Reports an energy purchase to Infinario with the shared progress fields and the raw
        /// login flag.
        /// </summary>
        public void InfinarioLogEnergyPurchased(ILogEnergyPurchasedArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                AddArg(argsDictionary, "Current Level", args.LastLevelPlayed);
                AddArg(argsDictionary, "Max Opened Level", args.MaxOpenedLevel);
                AddArg(argsDictionary, "Hero Level", args.HeroLevel);
                AddArg(argsDictionary, "Logged In FB", args.LoggedInFB);
                InfinarioLogEvent("Energy Purchased", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Infinario", string.Format("{0} Exception: {1}", "InfinarioLogInAppPurchase", ex), 1);
            }
        }

        /// <summary>
        /// Reports a gear purchase to Infinario with the Gear value and the shared progress fields.
        /// </summary>
        public void InfinarioLogGearPurchased(ILogGearPurchasedArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                AddArg(argsDictionary, "Current Level", args.LastLevelPlayed);
                AddArg(argsDictionary, "Max Opened Level", args.MaxOpenedLevel);
                AddArg(argsDictionary, "Hero Level", args.HeroLevel);
                AddArg(argsDictionary, "Gear", args.Gear);
                AddArg(argsDictionary, "Logged In FB", args.LoggedInFB);
                InfinarioLogEvent("Gear Purchased", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Infinario", string.Format("{0} Exception: {1}", "InfinarioyLogInAppPurchase", ex), 1);
            }
        }

        /// <summary>
        /// Reports a failed validation to Infinario with user id, sku and transaction id under the
        /// same keys as the Flurry version.
        /// </summary>
        public void InfinarioLogPurchaseValidationFailed(ILogPurchaseValidationFailedArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                AddArg(argsDictionary, "Sku", args.sku);
                AddArg(argsDictionary, "Transaction", args.TransactionId);
                InfinarioLogEvent("Purchase Validation Failed", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Infinario", string.Format("{0} Exception: {1}", "InfinarioLogPurchaseValidationFailed", ex), 1);
            }
        }

        /// <summary>
        /// Records a change in ad state together with whether a banner and an interstitial are
        /// currently loaded. AdState is sent as its enum name.
        /// </summary>
        public void InfinarioLogAdStateChanged(ILogAdStateChanged args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                AddArg(argsDictionary, "Platform", args.Platform);
                AddArg(argsDictionary, "AdState", args.AdState.ToString());
                AddArg(argsDictionary, "Banner Loaded", args.BannerLoaded);
                AddArg(argsDictionary, "Interstitial Loaded", args.InterstitialLoaded);
                InfinarioLogEvent("Ads State Changed", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Infinario", string.Format("{0} Exception: {1}", "InfinarioLogAdStateChanged", ex), 1);
            }
        }

        /// <summary>
        /// Records the store's answer to a purchase request: the store fields of the purchase, then
        /// the result as an enum name and the error text. The consumption and validation methods
        /// below share the first eleven keys, so the three events can be matched by order id or
        /// token.
        /// </summary>
        public void InfinarioLogPurchaseResults(ILogPurchaseResultsArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                AddArg(argsDictionary, "Platform", args.Platform);
                AddArg(argsDictionary, "Sku", args.Sku);
                AddArg(argsDictionary, "Package Name", args.PackageName);
                AddArg(argsDictionary, "Order Id", args.OrderId);
                AddArg(argsDictionary, "Developer Payload", args.DeveloperPayload);
                AddArg(argsDictionary, "Type", args.Type);
                AddArg(argsDictionary, "Purchase Time", args.PurchaseTime);
                AddArg(argsDictionary, "Purchase State", args.PurchaseState);
                AddArg(argsDictionary, "Purchase Token", args.PurchaseToken);
                AddArg(argsDictionary, "Signature", args.Signature);
                AddArg(argsDictionary, "Purchase Result", args.PurchaseResult.ToString());
                AddArg(argsDictionary, "Purchase Error", args.PurchaseError);
                InfinarioLogEvent("Purchase Results", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Infinario", string.Format("{0} Exception: {1}", "InfinarioLogPurchaseResults", ex), 1);
            }
        }

        /// <summary>
        /// Records the outcome of consuming a purchase, using the same store fields as
        /// InfinarioLogPurchaseResults followed by the consumption result name and the consumption
        /// error.
        /// </summary>
        public void InfinarioLogPurchaseConsumptionResults(ILogPurchaseConsumptionResultsArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                AddArg(argsDictionary, "Platform", args.Platform);
                AddArg(argsDictionary, "Sku", args.Sku);
                AddArg(argsDictionary, "Package Name", args.PackageName);
                AddArg(argsDictionary, "Order Id", args.OrderId);
                AddArg(argsDictionary, "Developer Payload", args.DeveloperPayload);
                AddArg(argsDictionary, "Type", args.Type);
                AddArg(argsDictionary, "Purchase Time", args.PurchaseTime);
                AddArg(argsDictionary, "Purchase State", args.PurchaseState);
                AddArg(argsDictionary, "Purchase Token", args.PurchaseToken);
                AddArg(argsDictionary, "Signature", args.Signature);
                AddArg(argsDictionary, "Purchase Consumption Result", args.PurchaseConsumptionResult.ToString());
                AddArg(argsDictionary, "Purchase Consumption Error", args.PurchaseConsumptionError);
                InfinarioLogEvent("Purchase Consumption Results", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Infinario", string.Format("{0} Exception: {1}", "InfinarioLogPurchaseConsumptionResults", ex), 1);
            }
        }

        /// <summary>
        /// Records the outcome of validating a purchase. It adds a TransactionID key to the shared
        /// store fields, then the validation result name and the validation error.
        /// </summary>
        public void InfinarioLogPurchaseValidationResults(ILogPurchaseValidationResultsArgs args)
        {
            if (args == null)
            {
                throw new ArgumentException("args can't be null", "args");
            }

            try
            {
                var argsDictionary = new Dictionary<string, string>();
                AddArg(argsDictionary, "Uuid", args.UniqueUserId);
                AddArg(argsDictionary, "Platform", args.Platform);
                AddArg(argsDictionary, "Sku", args.Sku);
                AddArg(argsDictionary, "Package Name", args.PackageName);
                AddArg(argsDictionary, "Order Id", args.OrderId);
                AddArg(argsDictionary, "Developer Payload", args.DeveloperPayload);
                AddArg(argsDictionary, "Type", args.Type);
                AddArg(argsDictionary, "Purchase Time", args.PurchaseTime);
                AddArg(argsDictionary, "Purchase State", args.PurchaseState);
                AddArg(argsDictionary, "Purchase Token", args.PurchaseToken);
                AddArg(argsDictionary, "Signature", args.Signature);
                AddArg(argsDictionary, "TransactionID", args.TransactionID);
                AddArg(argsDictionary, "Purchase Validation Result", args.PurchaseValidationResult.ToString());
                AddArg(argsDictionary, "Purchase Validation Error", args.PurchaseValidationError);
                InfinarioLogEvent("Purchase Validation Results", argsDictionary);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Infinario", string.Format("{0} Exception: {1}", "InfinarioLogPurchaseValidationResults", ex), 1);
            }
        }

        /// <summary>
        /// Wraps one field and its value in a new dictionary and hands it to the base profile
        /// update, so callers can set a single attribute without building a dictionary.
        /// </summary>
        public void InfinarioUpdateUserProfile(string fieldName, object value)
        {
            try
            {
                var fields = new Dictionary<string, object>();
                // Dictionary.Add throws for a null fieldName. That exception is caught below and
                // logged, so the profile update is skipped.
                fields.Add(fieldName, value);
                base.InfinarioUpdateUserProfile(fields);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Infinario", string.Format("{0} Exception: {1}", "InfinarioUpdateUserProfile", ex), 1);
            }
        }
        /// <summary>
        /// Passes a ready-made field dictionary to the base profile update, guarding it with the
        /// same catch-and-log handling as the analytics methods.
        /// </summary>
        public void InfinarioUpdateUserProfile(Dictionary<string, object> fields)
        {
            try
            {
                base.InfinarioUpdateUserProfile(fields);
            }
            catch (Exception ex)
            {
                TaggedLoger.LogError("#Infinario", string.Format("{0} Exception: {1}", "InfinarioLogPurchaseValidationFailed", ex), 1);
            }
        }
        #endregion

        /// <summary>
        /// Explicit implementation, reachable only through IPlatformServices. It returns the base
        /// class's platform name unchanged.
        /// </summary>
        string IPlatformServices.GetPlatformName()
        {
            return base.GetPlatformName();
        }

        #endregion

        #endregion

        #region IAppodealAdaptor

        /// <summary>
        /// The IAppodealAdaptor members are thin explicit wrappers. Each calls the member of the
        /// same name that the class inherits; an explicit implementation is not found by an
        /// unqualified name, so the call does not recurse. None of them catch exceptions, so ad
        /// errors reach the caller.
        /// </summary>
        void IAppodealAdaptor.AppodealActivate()
        {
            AppodealActivate();
        }

        /// <summary>
        /// Hides the banner through the inherited helper.
        /// </summary>
        void IAppodealAdaptor.AppodealHideBanner()
        {
            AppodealHideBanner();
        }

        /// <summary>
        /// Shows the banner through the inherited helper; AppodealHideBanner reverses it.
        /// </summary>
        void IAppodealAdaptor.AppodealShowBanner()
        {
            AppodealShowBanner();
        }

        /// <summary>
        /// Forwards the full-screen ad args object unchanged; this wrapper neither checks it for
        /// null nor reads it.
        /// </summary>
        void IAppodealAdaptor.AppodealShowFullscreenAd(IShowFullscreenAdArgs args)
        {
            AppodealShowFullscreenAd(args);
        }

        /// <summary>
        /// Hides the full-screen ad through the inherited helper; it is the counterpart to
        /// AppodealShowFullscreenAd.
        /// </summary>
        void IAppodealAdaptor.AppodealHideFullscreenAd()
        {
            AppodealHideFullscreenAd();
        }

        /// <summary>
        /// Returns the inherited helper's answer about whether Appodeal has been initialized, so
        /// callers can check this before showing ads.
        /// </summary>
        bool IAppodealAdaptor.AppodealIsInited()
        {
            return AppodealIsInited();
        }
        #endregion
    }
}
