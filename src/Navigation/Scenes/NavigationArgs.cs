/*
 * What a navigation carries: the kind of the scene and the name it is loaded by.
 */
namespace Assets.Scripts.Navigation.Scenes
{
    internal class NavigationArgs
    {
        public readonly SceneType SceneType;
        public readonly string SceneName;

        public NavigationArgs(SceneType sceneType, string sceneName)
        {
            SceneType = sceneType;
            SceneName = sceneName;
        }
    }
}
