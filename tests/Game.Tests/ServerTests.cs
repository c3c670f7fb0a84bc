/*
 * Runs the game against a GameServerStandIn whose URL is passed to TestPlayer.Start, then checks
 * what passes between them: repository downloads, the sync of currency, energy, hero xp and level
 * progress after sign-in, and server-side levels. The server records each received command name in
 * ReceivedCommands, and tests count these to tell when a round of requests has happened. Tests
 * wait with FramesUntil on a condition instead of a fixed frame count. They stop the server in
 * finally blocks, and tests run through AgainstAServer also log out there.
 */
using System;
using System.IO;
using System.Linq;

using Assets.Scripts.AppEngine.Helpers;
using Assets.Scripts.AppEngine.Infrascructure.Balance;
using Assets.Scripts.AppEngine.Infrascructure.Balance.ConstAndHelpers;
using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.AppEngine.Infrascructure.User;
using Assets.Scripts.GUI.Map;
using Assets.Scripts.Levels;
using Assets.Scripts.Levels.Progress;
using Assets.Scripts.Server;
using Assets.Scripts.Server.Facebook;
using Assets.Scripts.Server.Levels;

using GameServer;

using Xunit;

namespace Game.Tests
{
    public class ServerTests
    {
        [Fact]
        public void RepositoriesTakeTheServersCopyWhenTheirHashDiffersAndNotAgainWhenEqual()
        {
            var server = new GameServerStandIn(TestPlayer.ResourcesFolder);
            var url = server.Start();
            var coefficients = File.ReadAllText(Path.Combine(TestPlayer.ResourcesFolder, "Storages", "BalanceRepoCoefficients.json"));
            // The server's balance_coeff copy replaces 1.02 with 2.5, so it differs from the
            // shipped file. KMoves reads 2.5 only after the game has taken the server's copy.
            server.SetSharedGroup("balance_coeff", coefficients.Replace("1.02", "2.5"));
            try
            {
                var host = TestPlayer.Start(null, url);
                host.FramesUntil(() => GameBalanceManager.Instance.GetCoefficientValueByType(BalanceCoeffTypeEnum.KMoves) == 2.5f);
                var hashes = Path.Combine(TestPlayer.DataFolder, "Cache", "Hashes");
                // Waits until Cache/Hashes holds four files.
                host.FramesUntil(() => Directory.Exists(hashes) && Directory.GetFiles(hashes).Length == 4);

                // Counts the get commands before restarting on the same data. The second start
                // must bring the checks to 8 in all without adding a get.
                var gets = server.ReceivedCommands.Count(c => c == "get");
                host = TestPlayer.Start(TestPlayer.DataFolder, url);
                host.FramesUntil(() => server.ReceivedCommands.Count(c => c == "check") == 8);
                // Extra frames give any further get time to arrive before the counts are compared.
                host.Frames(10);

                Assert.Equal(2.5f, GameBalanceManager.Instance.GetCoefficientValueByType(BalanceCoeffTypeEnum.KMoves));
                Assert.Equal(gets, server.ReceivedCommands.Count(c => c == "get"));
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void SignedInTheHeroesGearCurrencyAndLevelProgressReachTheServerAndItsTotalsComeBack()
        {
            AgainstAServer((server, url) =>
            {
                var host = TestPlayer.Start(null, url);
                FbManager.Instance.FbLogin();
                host.FramesUntil(() => ServerTools.Instance.IsLogged);
                var userId = ServerTools.Instance.User.Id;

                UserProfileManager.Instance.ModifySoftCurrencyValue(150);
                // Level 0 with 420 points should appear on the server under "_points_lt_1".
                LevelsProgressStorage.Instance.Update(new LevelNumber(0), new LevelProgress(420, 2, 30, 1, 55, true));
                int energy, soft = 0, hard;
                // Waits until the server holds currency totals and the level-1 points entry. soft
                // keeps the value from the last call.
                host.FramesUntil(() => server.TryGetTotals(userId, out energy, out soft, out hard) && server.GetProgress(userId, "_points_lt_1") != null);
                // A DifferenceValue of 0 means the local coin change is fully synchronized, so
                // SynchronizedValue then reads 150.
                host.FramesUntil(() => UserProfileManager.Instance.CurrencySoft.DifferenceValue == 0);

                Assert.Equal(150, soft);
                Assert.Equal(150, UserProfileManager.Instance.CurrencySoft.SynchronizedValue);
                Assert.Equal("420", server.GetProgress(userId, "_points_lt_1"));
                // Waits for two reset commands before the test ends and the user is logged out.
                host.FramesUntil(() => server.ReceivedCommands.Count(c => c == "reset") == 2);
            });
        }

        [Fact]
        public void SignedInTheWinsEnergyGivenWhileTheCoinsSyncIsOutIsKeptAndSentNext()
        {
            AgainstAServer((server, url) =>
            {
                var host = TestPlayer.Start(null, url);
                FbManager.Instance.FbLogin();
                host.FramesUntil(() => ServerTools.Instance.IsAuthorizationCompleted);
                var profile = UserProfileManager.Instance;
                profile.ModifyEnergy(-1);
                // Spends one energy and waits until it is synchronized, so the rewards that follow
                // start from a synced state.
                host.FramesUntil(() => profile.Energy.Synchronized);

                // The win's rewards, in the order the level's end gives them.
                profile.ModifySoftCurrencyValue(21);
                profile.ModifyEnergy(1);
                int energy = 0, soft, hard;
                // Waits until the server total reaches 5 and the local energy is synced. The +1
                // energy sent after the coins must not be lost.
                host.FramesUntil(() => server.TryGetTotals(ServerTools.Instance.User.Id, out energy, out soft, out hard) && energy == 5 && profile.Energy.Synchronized);

                Assert.Equal(5, profile.Energy.TotalValue);
            });
        }

        [Fact]
        public void SigningInOnASecondDeviceKeepsTheHerosHigherXpFromTheServer()
        {
            AgainstAServer((server, url) =>
            {
                var host = TestPlayer.Start(null, url);
                RepositoryHeroes.Instance.CurrentHero.IncreaseExp(25);
                // Syncs the hero repository before sign-in so the 25 exp can reach the server.
                HelperDataSync.SyncRepositoryHero();
                FbManager.Instance.FbLogin();
                host.FramesUntil(() => server.ReceivedCommands.Count(c => c == "reset") == 2);

                // Start with null as its first argument begins a second game that then signs in
                // through the settings button.
                host = TestPlayer.Start(null, url);
                host.Execute("click BtnSettings");
                host.Execute("click Profile/BtnFacebook");
                host.FramesUntil(() => server.ReceivedCommands.Count(c => c == "reset") == 4);

                // The hero's 25 xp come back from the server.
                Assert.Equal(25, RepositoryHeroes.Instance.CurrentHero.Xp);
            });
        }

        [Fact]
        public void SigningInMergesTheServersLevelProgressWithTheDevicesAndSendsTheDevicesToo()
        {
            AgainstAServer((server, url) =>
            {
                var host = TestPlayer.Start(null, url);
                FbManager.Instance.FbLogin();
                host.FramesUntil(() => ServerTools.Instance.IsAuthorizationCompleted);
                LevelsProgressStorage.Instance.Update(new LevelNumber(0), new LevelProgress(110, 1, 21, 0, 25, true));
                // The first game reaches the server with level 1 at 110 points and 1 star, and
                // level 2 at 370 points and 2 stars.
                LevelsProgressStorage.Instance.Update(new LevelNumber(1), new LevelProgress(370, 2, 28, 0, 49, true));
                var userId = ServerTools.Instance.User.Id;
                host.FramesUntil(() => server.GetProgress(userId, "_points_lt_2") != null);

                host = TestPlayer.Start(null, url);
                // The second game has better points on level 1 only, so the merge must take level
                // 2 from the server and send level 1's 150 points to it.
                LevelsProgressStorage.Instance.Update(new LevelNumber(0), new LevelProgress(150, 1, 24, 0, 24, true));
                FbManager.Instance.FbLogin();
                host.FramesUntil(() => LevelsProgressStorage.Instance.LevelsProgress[1].Stars == 2 && server.GetProgress(userId, "_points_lt_1") == "150");

                // The merged progress opens level 3 with 0 stars and keeps 77 levels locked.
                Assert.Contains("Levels open: 1(1 stars), 2(2 stars), 3(0 stars); 77 locked", host.Show());
            });
        }

        [Fact]
        public void LevelChangedOnTheServerIsDownloadedAndPlayedAndRemovedWhenTheServerDropsIt()
        {
            var server = new GameServerStandIn(TestPlayer.ResourcesFolder);
            var url = server.Start();
            var shipped = File.ReadAllText(Path.Combine(TestPlayer.ResourcesFolder, "Levels", "Level_002.EQLevel"));
            // The server's copy of Level_002 asks for 4 kills instead of 2. SetLevel(1) and
            // LevelNumber(1) address the level that LevelExistInCache names 2.
            server.SetLevel(1, shipped.Replace("<KillEnemies>2</KillEnemies>", "<KillEnemies>4</KillEnemies>"));
            try
            {
                var host = TestPlayer.Start(null, url);
                host.FramesUntil(() => LevelsLoader.LevelExistInCache(2));

                // Loading level info after the download must use the cached server copy, not the
                // shipped file.
                LevelsLoader.InitializeLevelInfo(new LevelNumber(1));

                Assert.Equal(4, GameData.LevelInfo.LevelObjectivesConfig.KillEnemies);

                server.RemoveLevel(1);
                host = TestPlayer.Start(TestPlayer.DataFolder, url);
                // After the server drops the level, a restart on the same data must remove the
                // cached copy.
                host.FramesUntil(() => !LevelsLoader.LevelExistInCache(2));
            }
            finally
            {
                server.Stop();
            }
        }

        /// <summary>Runs a test against a new server stand-in; after it, the test user is signed out and the server stopped.</summary>
        private static void AgainstAServer(Action<GameServerStandIn, string> test)
        {
            // The URL returned by Start is handed to the test, which starts the game against it.
            var server = new GameServerStandIn(TestPlayer.ResourcesFolder);
            try
            {
                test(server, server.Start());
            }
            finally
            {
                FbManager.Instance.FbLogout();
                server.Stop();
            }
        }
    }
}
