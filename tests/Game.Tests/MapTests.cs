/*
 * Works the map scene through a PlayerHost: the top bar, drag scrolling, wheel zoom, picking
 * levels with and without energy, and the back button. Camera positions come from parsing the
 * host's "show" text, whose Map camera line MapSeen turns into the centre and the visible size.
 * Changes made directly on UserProfileManager are checked only after host.Frames has let the map
 * update.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

using Assets.Scripts.AppEngine.Infrascructure.User;

using Player;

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
            // A new profile starts with no soft or hard currency and 5 energy.
            Assert.Contains("UI EQMap: LblSoftCurrency \"0\", LblHardCurrency \"0\", LblEnergy \"5\";", host.Show());

            UserProfileManager.Instance.ModifySoftCurrencyValue(1500);
            UserProfileManager.Instance.ModifyEnergy(-1);
            host.Frames(1);

            // The soft total is shown with a group separator, so 1500 appears as 1,500.
            Assert.Contains("LblSoftCurrency \"1,500\", LblHardCurrency \"0\", LblEnergy \"4\"", host.Show());
        }

        [Fact]
        public void MapScrollsWithADrag()
        {
            var host = TestPlayer.Start();
            var camera = Camera.main.transform;
            var start = camera.position;

            // A drag that has no horizontal part must lower the camera's y and leave its x as it
            // was.
            host.Execute("drag 640,200 640,500");

            Assert.True(camera.position.y < start.y);
            Assert.Equal(start.x, camera.position.x);
        }

        [Fact]
        public void WheelZoomsAroundThePointerUntilTheLimitsAndADragStillScrolls()
        {
            var host = TestPlayer.Start();
            // The pointer is placed before the first wheel turn so that zooming happens around
            // this point.
            Input.SetMouse(new Vector3(640, 540, 0), false);
            var start = MapSeen(host);

            host.Execute("wheel 1");
            var zoomed = MapSeen(host);
            Assert.True(zoomed[3] < start[3]);
            // the point under the pointer, a quarter of the height above the centre, stays under it
            Assert.True(Math.Abs(zoomed[1] + zoomed[3] / 4 - (start[1] + start[3] / 4)) < 0.02);

            // Ten turns reach the zoom limit, so one further turn changes nothing. The exact float
            // comparison depends on the limit returning identical values.
            var zoomedIn = Wheel(host, 1, 10);
            Assert.Equal(zoomedIn, Wheel(host, 1, 1));

            host.Execute("drag 640,200 640,500");
            // At the zoom limit a drag still moves the centre down.
            Assert.True(MapSeen(host)[1] < zoomedIn[1]);

            var zoomedOut = Wheel(host, -1, 10);
            // Zooming out widens the view beyond its starting width, again up to a limit.
            Assert.True(zoomedOut[2] > start[2]);
            Assert.Equal(zoomedOut, Wheel(host, -1, 1));
        }

        /// <summary>The map camera's centre x, y and visible width and height after the wheel turned so many times.</summary>
        private static float[] Wheel(PlayerHost host, int amount, int times)
        {
            for (int i = 0; i < times; i++) host.Execute("wheel " + amount);
            return MapSeen(host);
        }

        private static float[] MapSeen(PlayerHost host)
        {
            var seen = Regex.Match(host.Show(), "Map camera: centre ([-.0-9]+),([-.0-9]+), sees ([.0-9]+)x([.0-9]+)");
            // Skip(1) drops group 0, the whole match, which leaves x, y, width and height in that
            // order. InvariantCulture reads the dot as the decimal point on any machine. Without a
            // camera line the groups are empty, and float.Parse throws.
            return seen.Groups.Cast<Group>().Skip(1).Select(g => float.Parse(g.Value, CultureInfo.InvariantCulture)).ToArray();
        }

        [Fact]
        public void LockedLevelCannotBePickedAndWithoutEnergyTheEnergyPopupOpens()
        {
            var host = TestPlayer.Start();
            Assert.Contains("Levels open: 1(0 stars); 79 locked", host.Show());

            // Level 2 is locked at the start, so clicking it leaves the map in place.
            host.Execute("click Select_Level_Expand_0/Level_2");
            Assert.Contains("Scene: Map", host.Show());

            // Taking away the 5 starting energy leaves none, so even the open level 1 opens the
            // energy popup instead of the game.
            UserProfileManager.Instance.ModifyEnergy(-5);
            host.Execute("click Select_Level_Expand_0/Level_1");
            Assert.Contains("UI PopupGetEnergy: LblCountEnergy \"0\"", host.Show());
        }

        [Fact]
        public void OpenLevelOpensTheGameWithItsLoadoutWhoseCloseReturnsToTheMap()
        {
            var host = TestPlayer.Start();

            host.Execute("click Select_Level_Expand_0/Level_1");
            // Two frames let the game scene come up before its loadout is read.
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
