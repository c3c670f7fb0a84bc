/*
 * Fills the board of a built-in test level: the name of the old menu's button that started it
 * (TestRememberer.ActiveCommandName) picks the test feature, matched as TestObjectivesProvider
 * matches it (by default the dropping level), and the game manager fills its grid by that feature.
 */
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;

namespace Assets.Scripts.InternalTests
{
    public static class TestLevelLoad
    {
        public static void FillGrid<T, U>(GamePlayManager<T, U> gamePlayManager)
            where T : PuzzleGameObject
            where U : ActionAreaGameObject
        {
            gamePlayManager.FillGrid(GetFeature(TestRememberer.ActiveCommandName));
        }

        private static TestGamePlayFeature GetFeature(string activeCommandName)
        {
            if (activeCommandName.Contains("Pocket")) return TestGamePlayFeature.Pocket;
            if (activeCommandName.Contains("CollectMatch")) return TestGamePlayFeature.CollectMatch;
            if (activeCommandName.Contains("Dropping")) return TestGamePlayFeature.DropItem;
            if (activeCommandName.Contains("KillEnemies")) return TestGamePlayFeature.KillEnemies;
            if (activeCommandName.Contains("IcedHumanoids")) return TestGamePlayFeature.IcedHumanoids;
            if (activeCommandName.Contains("FreeFromPrison")) return TestGamePlayFeature.FreeFromPrison;
            if (activeCommandName.Contains("OpenDoor")) return TestGamePlayFeature.OpenDoor;
            if (activeCommandName.Contains("Digging")) return TestGamePlayFeature.DiggingSimple;
            if (activeCommandName.Contains("ScoreWithObstacles")) return TestGamePlayFeature.ScoreWithObstacles;
            if (activeCommandName.Contains("Score")) return TestGamePlayFeature.ScoreSimple;
            if (activeCommandName.Contains("Slime")) return TestGamePlayFeature.Slime;
            if (activeCommandName.Contains("MoreObstacles")) return TestGamePlayFeature.CustomObstacles;
            return TestGamePlayFeature.DropItem;
        }
    }
}
