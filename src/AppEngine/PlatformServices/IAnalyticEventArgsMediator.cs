/*
 * Turns game events into analytics calls. Purchase, validation and counter handlers have the
 * (sender, EventArgsGeneric<T>) shape, so they can be attached straight to C# events, while level,
 * popup, app, scene and ad notifications take plain values or none. The three results methods take
 * a Prime31 GooglePurchase with the matching result enum.
 */
using Prime31;
using Assets.Scripts.Navigation.Scenes;
using Assets.Scripts.Server.Store.Purchases;
using Assets.Scripts.Shared;

namespace Assets.Scripts.AppEngine.PlatformServices
{
    public interface IAnalyticEventArgsMediator
    {
        /// <summary>
        /// The event-handler signature lets these be subscribed with += to events raising
        /// EventArgsGeneric&lt;IPurchase&gt;.
        /// </summary>
        void RegisterPurchaseStarted(object sender, EventArgsGeneric<IPurchase> args);
        void RegisterPurchaseSucceded(object sender, EventArgsGeneric<IPurchase> args);
        void RegisterValidationFailed(object sender, EventArgsGeneric<string> args);
        void RegisterLevelUp();
        void RegisterLevelStarted();
        void RegisterLevelFinishedWithLoose();
        void RegisterLevelFinishedWithWin();
        /// <summary>
        /// Int-payload handlers for counters that change during a level.
        /// </summary>
        void RegisterKeptMovesChanged(object sender, EventArgsGeneric<int> args);
        void RegisterObjectivePiecesLeftChanged(object sender, EventArgsGeneric<int> args);
        void RegisterHealthLefttChanged(object sender, EventArgsGeneric<int> args);
        void RegisterPopupGameResultDestroyed();
        void RegisterPopupLoadoutShown();
        void RegisterAppLaunched();
        void RegisterApplicationQuit();
        void RegisterSceneChanged(SceneType sceneType);
        void RegisterAdStateChanged(AdState state);
        void FlurryLogError(string errorId, string message, object target, string stackTrace);
        /// <summary>
        /// error is optional and defaults to an empty string.
        /// </summary>
        void RegisterPurchaseResults(GooglePurchase googlePurchase, PurchaseResult result, string error = "");
        void RegisterPurchaseConsumptionResults(GooglePurchase googlePurchase, PurchaseConsumeResult result, string error = "");
        /// <summary>
        /// transactionID is required and comes before the optional error.
        /// </summary>
        void RegisterPurchaseValidationResults(GooglePurchase googlePurchase, PurchaseValidationResult result, string transactionID, string error = "");
    }
}
