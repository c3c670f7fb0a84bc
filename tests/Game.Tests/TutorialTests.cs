/*
 * Adds two tutorials and three red runes on row 0 to level 1, then starts it and walks the popups.
 * The first tutorial shows at start and the second after the first chain. Closing the second lets
 * another chain score with no popup left.
 */
using System.IO;

using UnityEngine;

using Xunit;

namespace Game.Tests
{
    /// <summary>Tutorials that a level names, shown through the player's commands before play.</summary>
    public class TutorialTests
    {
        /// <summary>
        /// Joins the three red runes the test adds at (0,0), (1,0) and (2,0).
        /// </summary>
        private const string Chain = "drag 0,0 1,0 2,0";

        [Fact]
        public void TheLevelsTutorialsShowInOrderPausedThenTheLevelStartsAndAChainPlays()
        {
            var player = TestPlayer.Start();
            var level = File.ReadAllText(Path.Combine(Resources.RootPath, "Levels", "Level_001.EQLevel"))
                .Replace("</LevelObjectivesConfig>", "<Tutorials><Tutorial>TutorialMain1</Tutorial><Tutorial>TutorialLevelUp</Tutorial></Tutorials></LevelObjectivesConfig>")
                .Replace("</ElementGrid>", "<Element X=\"0\" Y=\"0\" ExternalType=\"RuneRed\" /><Element X=\"1\" Y=\"0\" ExternalType=\"RuneRed\" /><Element X=\"2\" Y=\"0\" ExternalType=\"RuneRed\" /></ElementGrid>");
            player.StartAsLevelOne(level);

            Assert.Contains("UI PopupTutorial: ; buttons: btnClose", player.Execute("show"));
            // The reply must not say "no active object", so the named close button was there to
            // click.
            Assert.DoesNotContain("no active object", player.Execute("click _EQUITutorial_main_tut_1(Clone)/btnClose"));
            player.Execute("wait 1");
            player.Execute(Chain);
            player.Execute("wait 3");
            var show = player.Execute("show");
            Assert.Contains("UI PopupTutorial: LblText", show);
            Assert.Contains("LblContraint \"\"", show);
            Assert.DoesNotContain("no active object", player.Execute("click _EQUITutorial_LevelUp(Clone)/btnClose"));
            player.Execute("wait 2");
            player.Execute(Chain);
            player.Execute("wait 3");

            show = player.Execute("show");
            Assert.DoesNotContain("UI Popup", show);
            // The constraint label is empty while the second tutorial shows; after it closes and a
            // second chain plays, it reads 14 and progress reads 30/100.
            Assert.Contains("LblContraint \"14\", LblLevelProgress \"30/100\"", show);
            Assert.Contains("Hero MainRoleWarrior: health", show);
        }
    }
}
