/*
 * Opens the old main menu from the map with the external grid filler turned off, then checks its
 * energy and in-app buttons. OpenOldMenu builds a temporary data folder whose
 * GlobalLevelOptions.xml is the shipped file with that option flipped, and starts the player on
 * that folder.
 */
using System.IO;

using Assets.Scripts.AppEngine.Infrascructure.User;

using Player;

using Xunit;

namespace Game.Tests
{
    public class OldMenuTests
    {
        [Fact]
        public void OldMenuOpensFromTheMapWithTheGridFillerOffAndItsEnergyButtonsWork()
        {
            var host = OpenOldMenu();

            host.Execute("click BtnEnergyDec");

            // Energy starts at 5, so one press of BtnEnergyDec shows 4 both on the label and in
            // the profile.
            Assert.Contains("UI EQMainMenu: LblEnergy \"4\"", host.Show());
            Assert.Equal(4, UserProfileManager.Instance.Energy.TotalValue);
        }

        [Fact]
        public void InAppButtonOpensThePopupOnItsCoinsTab()
        {
            var host = OpenOldMenu();

            host.Execute("click BtnInApp");

            Assert.Contains("UI PopupInApp: LblTitle \"Buy Coins!\"", host.Show());
        }

        /// <summary>The map with the grid filler off, then the old menu from its button.</summary>
        private static PlayerHost OpenOldMenu()
        {
            // A random folder name keeps each test's data apart, so neither the flipped option nor
            // any saved state carries over to other tests.
            var dataFolder = Path.Combine(Path.GetTempPath(), "game-tests-old-menu-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dataFolder, "Levels"));
            // The Replace takes effect only if the shipped file holds the option as exactly True.
            File.WriteAllText(Path.Combine(dataFolder, "Levels", "GlobalLevelOptions.xml"),
                File.ReadAllText(Path.Combine(TestPlayer.ResourcesFolder, "Levels", "GlobalLevelOptions.xml"))
                    .Replace("<UseExternalGridFiller>True</UseExternalGridFiller>", "<UseExternalGridFiller>False</UseExternalGridFiller>"));
            var host = TestPlayer.Start(dataFolder);
            host.Execute("click BtnOldMap");
            // Three frames pass so that the old menu is in place before the tests click or read
            // it.
            host.Frames(3);
            return host;
        }
    }
}
