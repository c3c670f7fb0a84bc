/*
 * Base for platform adaptors; each subclass reports its platform name.
 */
namespace Assets.Scripts.AppEngine.PlatformServices
{
    public abstract class AbstractPlatformServicesAdaptor
    {
        public abstract string GetPlatformName();
    }
}
