/*
 * Navigation arguments for the game scene: they name the scene "GameScene" with the Game type and
 * carry a level number.
 */
using Assets.Scripts.GUI.Map;

namespace Assets.Scripts.Navigation.Scenes.Game
{
    internal class GameNavigationArgs : NavigationArgs
    {
        public const string GameSceneName = "GameScene";

        public readonly LevelNumber LevelNumber;

        public GameNavigationArgs(LevelNumber levelNumber) : base(SceneType.Game, GameSceneName)
        {
            LevelNumber = levelNumber;
        }
    }
}
