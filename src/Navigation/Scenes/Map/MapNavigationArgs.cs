/*
 * Navigation arguments for the map scene: the level to show, and whether the player comes from
 * winning it.
 */
using Assets.Scripts.GUI.Map;

namespace Assets.Scripts.Navigation.Scenes.Map
{
    internal class MapNavigationArgs : NavigationArgs
    {
        public const string MapSceneName = "Map";

        public readonly LevelNumber LevelNumber;
        public readonly bool LevelWon;

        public MapNavigationArgs(LevelNumber levelNumber, bool levelWon = false) : base(SceneType.Map, MapSceneName)
        {
            LevelNumber = levelNumber;
            LevelWon = levelWon;
        }
    }
}
