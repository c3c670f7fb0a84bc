using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;

using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Game;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.Levels;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Navigation.Scenes.Main;
using Assets.Scripts.Server.Requests;
using Assets.Scripts.Shared;

using UnityEngine;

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
        public static PlayerHost Start(string dataFolder = null, string serverUrl = null)
        {
            var gameTypes = typeof(AppDelegate).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
                .Concat(new[] { typeof(GamePlayManager<PuzzleGameObject, ActionAreaGameObject>), typeof(ObjectsStorage<PuzzleGameObject>) });
            foreach (var type in gameTypes)
            {
                foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(f => f.Name == "_instance" || f.Name == "<Instance>k__BackingField" || f.Name == "<CurrentScene>k__BackingField"))
                {
                    field.SetValue(null, null);
                }
            }
            DataFolder = dataFolder ?? Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            var host = new PlayerHost(DataFolder, ResourcesFolder);
            if (serverUrl != null)
            {
                PlayerPrefs.SetString(Request.ServerUrlKey, serverUrl);
            }
            host.Start();
            return host;
        }

        public static string DataFolder { get; private set; }

        public static string ResourcesFolder
        {
            get { return Path.Combine(RepoRoot(), "Resources"); }
        }

        /// <summary>Runs frames, giving the server's answers time to come, until the condition holds.</summary>
        public static void FramesUntil(this PlayerHost host, Func<bool> condition)
        {
            for (int i = 0; i < 500 && !condition(); i++)
            {
                host.Frames(1);
                Thread.Sleep(10);
            }
            Assert.True(condition());
        }

        private static string RepoRoot()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Game.sln"))) dir = dir.Parent;
            return dir.FullName;
        }

        /// <summary>The game manager's events from now on: name and what they carry.</summary>
        public static List<string> Events()
        {
            var events = new List<string>();
            GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance.GamePlayManagerEvent += (sender, e) => events.Add(e.Info + " " + e.SomeObject);
            return events;
        }

        /// <summary>The colours (or piece types) of a board row in the show output.</summary>
        public static string[] Row(string show, int y)
        {
            var row = Regex.Match(show, "^  " + y + ": (.*)$", RegexOptions.Multiline).Groups[1].Value;
            return row.Split(' ').Where(c => c.Length > 0).Select(c => c.StartsWith("Rune") ? c.Substring(4) : c).ToArray();
        }

        /// <summary>This level in level 1's place (the cached copy wins), picked on the map: its loadout opens.</summary>
        public static void OpenAsLevelOne(this PlayerHost player, string level)
        {
            FileExtensions.TextToCache("Levels/Level_001", ".EQLevel", HelperCrypt.Crypt(level));
            player.Execute("click Select_Level_Expand_0/Level_1");
            player.Execute("frames 2");
        }

        /// <summary>This level in level 1's place, started from its loadout, the hero come.</summary>
        public static void StartAsLevelOne(this PlayerHost player, string level)
        {
            player.OpenAsLevelOne(level);
            player.Execute("click BtnStartGame");
            player.Execute("wait 2");
        }
    }
}
