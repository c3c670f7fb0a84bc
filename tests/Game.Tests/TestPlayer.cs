using System;
using System.IO;

using Player;

using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Starts the player program on a fresh data folder and the game's Resources/ folder.</summary>
    internal static class TestPlayer
    {
        public static PlayerHost Start()
        {
            var dataFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            var host = new PlayerHost(dataFolder, Path.Combine(RepoRoot(), "Resources"));
            host.Start();
            return host;
        }

        private static string RepoRoot()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Game.sln"))) dir = dir.Parent;
            return dir.FullName;
        }
    }
}
