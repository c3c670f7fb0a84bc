using System;
using System.IO;
using System.Linq;
using System.Reflection;

using Assets.Scripts.Navigation.Scenes.Main;

using Player;

using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Starts the player program on the game's Resources/ folder and a fresh data folder, or the given
    /// one to start it again. The game's services are forgotten first, as a new process would.
    /// </summary>
    internal static class TestPlayer
    {
        public static PlayerHost Start(string dataFolder = null)
        {
            foreach (var type in typeof(AppDelegate).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
            {
                foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(f => f.Name == "_instance" || f.Name == "<Instance>k__BackingField"))
                {
                    field.SetValue(null, null);
                }
            }
            DataFolder = dataFolder ?? Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            var host = new PlayerHost(DataFolder, Path.Combine(RepoRoot(), "Resources"));
            host.Start();
            return host;
        }

        public static string DataFolder { get; private set; }

        private static string RepoRoot()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Game.sln"))) dir = dir.Parent;
            return dir.FullName;
        }
    }
}
