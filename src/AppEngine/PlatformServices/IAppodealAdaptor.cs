/*
 * IAppodealAdaptor adds activation and an init check to the banner and fullscreen calls that
 * IAppodealEvents also declares; IPlatformServices inherits the adaptor.
 */
namespace Assets.Scripts.AppEngine.PlatformServices
{
    /// <summary>
    /// Appodeal.cs
    /// </summary>
    public interface IAppodealAdaptor
    {
        void AppodealActivate();
        void AppodealHideBanner();
        void AppodealShowBanner();
        void AppodealShowFullscreenAd(IShowFullscreenAdArgs args);
        void AppodealHideFullscreenAd();
        bool AppodealIsInited();
    }

    /// <summary>
    /// A class implementing both interfaces meets the four shared methods with one implementation
    /// each.
    /// </summary>
    public interface IAppodealEvents
    {
        void AppodealHideBanner();
        void AppodealShowBanner();
        void AppodealShowFullscreenAd(IShowFullscreenAdArgs args);
        void AppodealHideFullscreenAd();
    }
}
