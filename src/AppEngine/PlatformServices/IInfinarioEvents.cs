/*
 * Typed Infinario layer: one method per event taking its argument interface, plus two
 * profile-update overloads that set one field or several at once.
 */
namespace Assets.Scripts.AppEngine.PlatformServices
{
    public interface IInfinarioEvents
    {
        void InfinarioLogAppLaunched();
        void InfinarioLogAppQuit();
        void InfinarioLogFirstSession(ILogFirstSessionArgs args);
        void InfinarioLogLevelStarted(ILogLevelStartedArgs args);
        /// <summary>
        /// Takes the MD level-finished argument set, so both services share one payload type.
        /// </summary>
        void InfinarioLogLevelFinished(ILogLevelFinishedMDArgs args);
        void InfinarioLogInAppPurchase(ILogInAppPurchaseArgs args);
        /// <summary>
        /// Separate from InfinarioLogInAppPurchase; its argument set adds payment system, product
        /// id and purchase token.
        /// </summary>
        void InfinarioLogInAppPurchaseValidate(ILogInAppPurchaseInfinarioValidateArgs args);
        void InfinarioLogLevelUp(ILogInAppPurchaseArgs args);
        void InfinarioLogContinuePurchased(ILogContinuePurchasedArgs args);
        void InfinarioLogEnergyPurchased(ILogEnergyPurchasedArgs args);
        void InfinarioLogGearPurchased(ILogGearPurchasedArgs args);
        void InfinarioLogPurchaseValidationFailed(ILogPurchaseValidationFailedArgs args);
        void InfinarioLogPurchase(ILogInfinarioPurchaseArgs args);
        void InfinarioLogAdStateChanged(ILogAdStateChanged args);
        /// <summary>
        /// Each results method takes the matching purchase, consumption or validation argument set.
        /// </summary>
        void InfinarioLogPurchaseResults(ILogPurchaseResultsArgs args);
        void InfinarioLogPurchaseConsumptionResults(ILogPurchaseConsumptionResultsArgs args);
        void InfinarioLogPurchaseValidationResults(ILogPurchaseValidationResultsArgs args);
        /// <summary>
        /// value is an object, so numbers, strings and flags fit alike.
        /// </summary>
        void InfinarioUpdateUserProfile(string fieldName, object value);
        /// <summary>
        /// Bulk overload taking several fields in one dictionary.
        /// </summary>
        void InfinarioUpdateUserProfile(System.Collections.Generic.Dictionary<string, object> fields);

    }
}
