/*
 * Matches the FlurryLogError methods of IFlurryEvents and IAnalyticEventArgsMediator, so either
 * can be assigned.
 */
namespace Assets.Scripts.AppEngine.PlatformServices
{
    public delegate void FlurryLogError(string errorId, string message, object target, string stackTrace);
}
