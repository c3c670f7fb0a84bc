/*
 * Single facade over Appodeal and the five event interfaces, plus the platform name.
 */
namespace Assets.Scripts.AppEngine.PlatformServices
{
    public interface IPlatformServices : IAppodealAdaptor, IAppsFlyerEvents, IFBEvents, IFlurryEvents, IInfinarioEvents, IMDEvents
    {
        string GetPlatformName();
    }
}
