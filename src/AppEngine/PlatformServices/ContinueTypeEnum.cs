/*
 * What a bought continue gives back: more moves or more health.
 */
namespace Assets.Scripts.AppEngine.PlatformServices
{
    public enum ContinueTypeEnum
    {
        Moves,
        Health
    }
}
