/*
 * The map scene: the player picks a level here.
 */
namespace Assets.Scripts.Navigation.Scenes.Map
{
    internal class MapScene : BaseScene
    {
        public override SceneType SceneType
        {
            get { return SceneType.Map; }
        }

        public override void BackButtonActions()
        {
        }

        public override void OnNavigatedTo(NavigationArgs args)
        {
        }

        public override void OnNavigatedFrom()
        {
        }
    }
}
