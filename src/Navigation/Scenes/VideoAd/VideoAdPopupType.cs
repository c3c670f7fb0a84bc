/*
 * Video ad popup variants; Offer is zero and is therefore the default.
 */
namespace Assets.Scripts.Navigation.Scenes.VideoAd
{
    public enum VideoAdPopupType : int
    {
        Offer = 0,
        Reward
    }
}
