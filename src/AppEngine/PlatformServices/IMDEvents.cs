/*
 * MD event layer: no quit or error methods, and its in-app purchase takes ILogMDInAppPurchaseArgs,
 * whose MoneySpent is an int rather than a float.
 */
namespace Assets.Scripts.AppEngine.PlatformServices
{
    /// <summary>
    /// Interface for MD analytic system
    /// </summary>
    public interface IMDEvents
    {
        void MDLogAppLaunched();
        void MDLogFirstSession(ILogFirstSessionArgs args);
        void MDLogLevelStarted(ILogLevelStartedArgs args);
        void MDLogLevelFinished(ILogLevelFinishedMDArgs args);
        void MDLogInAppPurchase(ILogMDInAppPurchaseArgs args);
        void MDLogLevelUp(ILogInAppPurchaseArgs args);
        void MDLogContinuePurchased(ILogContinuePurchasedArgs args);
        void MDLogEnergyPurchased(ILogEnergyPurchasedArgs args);
        void MDLogGearPurchased(ILogGearPurchasedArgs args);
        void MDLogPurchaseValidationFailed(ILogPurchaseValidationFailedArgs args);
    }
}
