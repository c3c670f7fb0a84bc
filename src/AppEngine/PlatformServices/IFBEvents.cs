/*
 * FB logging: install and registration take no arguments, while level-finished and purchase take
 * argument sets.
 */
namespace Assets.Scripts.AppEngine.PlatformServices
{
    public interface IFBEvents
    {
        void FbLogAppInstall();
        void FBLogLevelFinished(ILogLevelFinishedFBArgs args);
        void FBLogPurchase(ILogFBPurchaseArgs args);
        void FBLogRegistrationCompleted();
    }
}
