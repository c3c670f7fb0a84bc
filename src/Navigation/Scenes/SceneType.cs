/*
 * Scene kinds as int values, with Undefined at zero for the unset state.
 */
namespace Assets.Scripts.Navigation.Scenes
{
    public enum SceneType : int
    {
        Undefined = 0,
        Map,
        Game,
        VideoAd
    }
}
