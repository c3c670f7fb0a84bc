using Assets.Scripts.AppEngine.Infrascructure.User;

using UnityEngine;

using Xunit;

namespace Game.Tests
{
    public class MapTests
    {
        [Fact]
        public void TopBarShowsTheCurrenciesAndEnergyAndFollowsTheirChanges()
        {
            var host = TestPlayer.Start();
            Assert.Contains("UI EQMap: LblSoftCurrency \"0\", LblHardCurrency \"0\", LblEnergy \"5\";", host.Show());

            UserProfileManager.Instance.ModifySoftCurrencyValue(1500);
            UserProfileManager.Instance.ModifyEnergy(-1);
            host.Frames(1);

            Assert.Contains("LblSoftCurrency \"1,500\", LblHardCurrency \"0\", LblEnergy \"4\"", host.Show());
        }

        [Fact]
        public void MapScrollsWithADrag()
        {
            var host = TestPlayer.Start();
            var camera = Camera.main.transform;
            var start = camera.position;

            Input.SetMouse(new Vector3(640, 200, 0), true);
            host.Frames(1);
            Input.SetMouse(new Vector3(640, 500, 0), true);
            host.Frames(1);
            Input.SetMouse(new Vector3(640, 500, 0), false);
            host.Frames(1);

            Assert.True(camera.position.y < start.y);
            Assert.Equal(start.x, camera.position.x);
        }

        [Fact]
        public void LockedLevelCannotBePickedAndWithoutEnergyTheEnergyPopupOpens()
        {
            var host = TestPlayer.Start();
            Assert.Contains("Levels open: 1(0 stars); 79 locked", host.Show());

            host.Execute("click Select_Level_Expand_0/Level_2");
            Assert.Contains("Scene: Map", host.Show());

            UserProfileManager.Instance.ModifyEnergy(-5);
            host.Execute("click Select_Level_Expand_0/Level_1");
            Assert.Contains("UI PopupGetEnergy: LblCountEnergy \"0\"", host.Show());
        }

        [Fact]
        public void OpenLevelOpensTheGameWithItsLoadoutWhoseCloseReturnsToTheMap()
        {
            var host = TestPlayer.Start();

            host.Execute("click Select_Level_Expand_0/Level_1");
            host.Frames(2);
            Assert.Contains("UI PopupLoadout: LblLevelNumber \"1\"", host.Show());

            host.Execute("click btnClose");
            host.Frames(2);
            Assert.Contains("Scene: Map", host.Show());
        }

        [Fact]
        public void BackButtonAsksToQuitAndYesQuits()
        {
            var host = TestPlayer.Start();

            host.Execute("key Escape");
            Assert.Contains("UI PopupQuitComfirmation", host.Show());
            host.Execute("click btnYes");

            Assert.True(host.IsQuit);
        }
    }
}
