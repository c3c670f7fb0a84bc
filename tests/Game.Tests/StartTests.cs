/*
 * A freshly started player lands on the map: the current scene is a MapScene, and show opens with
 * it.
 */
using Assets.Scripts.Navigation;
using Assets.Scripts.Navigation.Scenes.Map;

using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstSceneHandsOnToTheMap()
        {
            var player = TestPlayer.Start();

            Assert.IsType<MapScene>(NavigationService.CurrentScene);
            Assert.StartsWith("Scene: Map", player.Execute("show"));
        }
    }
}
