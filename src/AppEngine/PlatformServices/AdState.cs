/*
 * The states an ad goes through, for the banner and the fullscreen (interstitial) ad: asked to show,
 * loaded or failed to load, shown, clicked, and hidden or closed.
 */
namespace Assets.Scripts.AppEngine.PlatformServices
{
    public enum AdState
    {
        AdBannerShowActivated,
        AdBannerLoaded,
        AdBannerLoadFailed,
        AdBannerShown,
        AdBannerClicked,
        AdBannerHidden,
        AdInterstitialShowActivated,
        AdInterstitialLoaded,
        AdInterstitialLoadFailed,
        AdInterstitialShown,
        AdInterstitialClicked,
        AdInterstitialClosed
    }
}
