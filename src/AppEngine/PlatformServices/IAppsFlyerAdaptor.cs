/*
 * Splits AppsFlyer into an adaptor that starts tracking and sends a named event with one string
 * value, and an event layer taking typed argument sets; IPlatformServices inherits only the event
 * layer.
 */
namespace Assets.Scripts.AppEngine.PlatformServices
{
    /// <summary>
    /// AppseFlyerAndroid.cs
    /// </summary>
    public interface IAppsFlyerAdaptor
    {
        void AppsFlyerStart();
        /// <summary>
        /// value is a single string, so a caller has to flatten any structured payload into it.
        /// </summary>
        void AppsFlyerTrackEvent(string eventName, string value);
    }

    /// <summary>
    /// AppseFlyerEvents.cs
    /// </summary>
    public interface IAppsFlyerEvents
    {
        void AppsFlyerLogLevelFinished(ILogLevelFinishedAppsFlyerArgs args);
        void AppsFlyerLogInAppPurchase(ILogInAppPurchaseArgs args);
        void AppsFlyerLogPurchaseValidationFailed(ILogPurchaseValidationFailedArgs args);
    }
}
