/*
 * Ad contract: InitAd with an initial banner visibility, show and hide for banner and fullscreen
 * ads, and AdIsInit as a readiness check. Fullscreen requests carry a HasWon flag and a shown
 * callback.
 */
using System;

namespace Assets.Scripts.AppEngine.PlatformServices
{
    public interface IAdvertisement
    {
        void InitAd(bool isBannerVisible);
        void HideAd();
        void ShowAd();

        void ShowFullscreenAd(IShowFullscreenAdArgs args);
        void HideFullscreenAd();
        bool AdIsInit();
    }

    /// <summary>
    /// Callbacks for video ads; ApplyReward receives an int amount.
    /// </summary>
    public interface IShowVideoAdArgs
    {
        Action DisableAppSounds { get; }
        Action RestoreAppSounds { get; }
        Action<int> ApplyReward { get; }
    }

    public interface IShowFullscreenAdArgs
    {
        bool HasWon { get; }
        Action OnFullscreenAdShown { get; }
    }
}
