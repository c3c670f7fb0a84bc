/*
 * Arguments of the hero's "level up" event: the player's progress fields.
 */
namespace Assets.Scripts.AppEngine.PlatformServices
{
    public interface ILogLevelUpArgs : ILogBaseArgs
    {
    }
}
