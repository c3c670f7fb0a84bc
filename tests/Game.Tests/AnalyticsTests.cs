/*
 * Tests of the analytics and ad calls, checked through the lines they print to the console. Each
 * test starts a player with TestPlayer.Start and drives it with host commands, navigation or
 * direct AnalyticsServices calls. Output swaps Console.Out for a buffer while one action runs, and
 * the test then searches that text for lines tagged [Flurry], [Infinario] or [Appodeal].
 * Appodeal.IsBannerShown is read as static state after the steps that should change it.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

using AppodealAds.Unity.Api;

using Assets.Scripts.AppEngine.PlatformServices;
using Assets.Scripts.GUI.Map;
using Assets.Scripts.Levels.Progress;
using Assets.Scripts.Navigation;
using Assets.Scripts.Navigation.Scenes.Map;

using Xunit;


namespace Game.Tests
{
    public class AnalyticsTests
    {
        [Fact]
        public void StartPrintsTheLaunchEventsAndTheFirstSessionOnlyOnce()
        {
            // A first start must print the first-session event, the launch events and the profile.
            var output = Output(() => TestPlayer.Start());

            Assert.Contains("[Flurry] First Session {Platform=Linux, Device=PC, Game Version=0.1.6, Uuid=", output);
            Assert.Contains("[Flurry] App Launched {}", output);
            Assert.Contains("\"event_type\":\"AppLaunchedEvent\"", output);
            Assert.Contains("[Infinario] App Launched {}", output);
            Assert.Contains("[Infinario] profile {Max Opened Level=1, Platform=Linux, Game Version=0.1.6, Hero Level=1,", output);

            // Starting again on TestPlayer.DataFolder, the data the first start left, must still
            // print the launch but no second first-session event.
            var restart = Output(() => TestPlayer.Start(TestPlayer.DataFolder));

            Assert.Contains("[Flurry] App Launched {}", restart);
            Assert.DoesNotContain("First Session", restart);
        }

        [Fact]
        public void QuitEndsTheAnalyticsSessions()
        {
            var host = TestPlayer.Start();

            var output = Output(() => host.Execute("quit"));

            // Both analytics services must report their session end from the single quit command.
            Assert.Contains("[Flurry] session ended", output);
            Assert.Contains("[Infinario] session ended", output);
        }

        [Fact]
        public void SceneChangeShowsTheBannerOnceMoreThanThreeLevelsAreOpen()
        {
            var host = TestPlayer.Start();
            Assert.False(Appodeal.IsBannerShown);

            // By the helper's rule, winning index 1 opens index 2, so three levels are open and
            // the banner must still be hidden.
            WinAndBackToMap(host, 1);
            Assert.False(Appodeal.IsBannerShown);

            // Winning index 2 opens a fourth level, and the next arrival on the map must show the
            // banner.
            var output = Output(() => WinAndBackToMap(host, 2));
            Assert.True(Appodeal.IsBannerShown);
            Assert.Contains("[Appodeal] banner shown", output);
        }

        [Fact]
        public void FullscreenAdFollowsTheResultPopupAfterTwoLossesOrFiveWins()
        {
            TestPlayer.Start();
            var analytics = AnalyticsServices.Instance;

            // Each call returns the ads shown after one finished level. For losses, {0, 1} means
            // the second loss brings an ad. For wins, {0, 0, 0, 0, 1} means only the fifth win
            // does.
            Assert.Equal(new[] { 0, 1 }, new[] { AdsAfter(analytics.RegisterLevelFinishedWithLoose), AdsAfter(analytics.RegisterLevelFinishedWithLoose) });
            Assert.Equal(new[] { 0, 0, 0, 0, 1 }, new[]
            {
                AdsAfter(analytics.RegisterLevelFinishedWithWin), AdsAfter(analytics.RegisterLevelFinishedWithWin),
                AdsAfter(analytics.RegisterLevelFinishedWithWin), AdsAfter(analytics.RegisterLevelFinishedWithWin),
                AdsAfter(analytics.RegisterLevelFinishedWithWin)
            });
        }

        /// <summary>Finishes a level, closes its result popup and counts the fullscreen ads shown.</summary>
        private static int AdsAfter(Action finishLevel)
        {
            var output = Output(() =>
            {
                finishLevel();
                // The ad comes with the closing of the result popup, so each finished level is
                // followed by closing it.
                AnalyticsServices.Instance.RegisterPopupGameResultDestroyed();
            });
            // Regex.Escape is needed because the square brackets in the tag are regex syntax.
            return Regex.Matches(output, Regex.Escape("[Appodeal] fullscreen ad shown")).Count;
        }

        /// <summary>Wins the level (0-based index), which opens the next, and goes back to the map.</summary>
        private static void WinAndBackToMap(Player.PlayerHost host, int levelIndex)
        {
            var level = new LevelNumber(levelIndex);
            // Stores a finished result for the level directly instead of playing it.
            LevelsProgressStorage.Instance.Update(level, new LevelProgress(100, 1, 10, 0, 10, true));
            NavigationService.Navigate(new MapNavigationArgs(level, true));
            // Gives the player two frames to carry out the navigation before the caller checks
            // anything.
            host.Frames(2);
        }

        [Fact]
        public void LevelStartFromTheLoadoutIsLoggedWithItsCause()
        {
            var host = TestPlayer.Start();
            // Opens the first level's loadout from the map, so that the start button is the cause
            // being logged.
            host.Execute("click Select_Level_Expand_0/Level_1");
            host.Frames(2);

            var output = Output(() => host.Execute("click BtnStartGame"));

            // The '.*' does not cross a line break, so "Map" must appear on the same line as the
            // Level Started event.
            Assert.Matches(@"\[Flurry\] Level Started \{.*Map", output);
        }

        private static string Output(Action action)
        {
            var output = new StringWriter();
            var standardOutput = Console.Out;
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                // Restored in finally, so a failing action cannot leave the console redirected for
                // later tests.
                Console.SetOut(standardOutput);
            }
            return output.ToString();
        }
    }
}
