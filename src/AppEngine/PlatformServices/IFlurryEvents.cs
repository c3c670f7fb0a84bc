/*
 * Typed Flurry event layer inherited by IPlatformServices; apart from launch, quit and error
 * logging, each method takes the argument interface for one event.
 */
namespace Assets.Scripts.AppEngine.PlatformServices
{
    /// <summary>
    /// FlurryEvents.cs
    /// </summary>
    public interface IFlurryEvents
    {
        void FlurryLogAppLaunched();
        void FlurryLogAppQuit();
        void FlurryLogFirstSession(ILogFirstSessionArgs args);
        void FlurryLogLevelStarted(ILogLevelStartedArgs args);
        void FlurryLogLevelFinished(ILogLevelFinishedFlurryArgs args);
        /// <summary>
        /// Counterpart to FlurryLogLevelFinished that takes the argument set without body and
        /// weapon gear.
        /// </summary>
        void FlurryLogLevelFinishedShorten(ILogLevelFinishedShortenFlurryArgs args);
        void FlurryLogInAppPurchase(ILogInAppPurchaseArgs args);
        void FlurryLogLevelUp(ILogInAppPurchaseArgs args);
        void FlurryLogContinuePurchased(ILogContinuePurchasedArgs args);
        void FlurryLogEnergyPurchased(ILogEnergyPurchasedArgs args);
        void FlurryLogGearPurchased(ILogGearPurchasedArgs args);
        void FlurryLogPurchaseValidationFailed(ILogPurchaseValidationFailedArgs args);
        /// <summary>
        /// Same signature as the FlurryLogError delegate, including the stackTrace that
        /// IFlurryAdaptor's version lacks.
        /// </summary>
        void FlurryLogError(string errorId, string message, object target, string stackTrace);
    }
}
