/*
 * Arguments of the "energy purchased" event: the player's progress fields and whether they are
 * logged in to Facebook.
 */
namespace Assets.Scripts.AppEngine.PlatformServices
{
    public interface ILogEnergyPurchasedArgs : ILogBaseArgs, ILogAuthorizedArgs
    {
    }
}
