using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using Assets.Scripts.AppEngine.UserFileSystem;
using Assets.Scripts.Game.GameplayWorkers;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.Game.GameplayWorkers.WorkerRangerPlayerRole.WorkerRangerGroup;
using Assets.Scripts.Game.GameplayWorkers.WorkerWarriorPlayerRole.WorkerAggregators;
using Assets.Scripts.Game.GameplayWorkers.WorkerWarriorPlayerRole.WorkerWarriorGroup;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Levels;
using Assets.Scripts.Shared;

using UnityEngine;

using Player;

using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Power-ups on level 1, played on a fixed board: top row (y=4) first, colours of runes, and the two
    /// cells P (x=2) and Q (x=3) of row 2, a colour or a power-up as Type/Colour. The reds of the
    /// bottom rows make a chain of up to nine: 0,0 1,0 2,0 3,0 4,0 4,1 3,1 2,1 1,1; 0,0 1,1 2,2 leads into P.
    /// </summary>
    public class PowerUpTests
    {
        private static readonly string[] Board =
        {
            "Yellow Green Blue Yellow Green",
            "Green Blue Yellow Green Blue",
            "Blue Yellow P Q Yellow",
            "Blue Red Red Red Red",
            "Red Red Red Red Red",
        };

        private const string Warrior = "MainRoleWarrior";
        private const string Ranger = "MainRoleRanger";

        [Fact]
        public void LongChainLeavesAPowerUpOnTheBoard()
        {
            var player = Play("Green", "Blue");

            player.Execute("drag " + Chain(7));
            player.Execute("wait 4");
            var show = player.Execute("show");

            Assert.Equal(new[] { "PowerUpWarriorMatch5/Red" }, PowerUps(show));
            Assert.Contains("LblContraint \"14\", LblLevelProgress \"70/1000\"", show);
        }

        [Theory]
        [InlineData(Warrior, 7, "PowerUpWarriorMatch5")]
        [InlineData(Warrior, 8, "PowerUpWarriorMatch6")]
        [InlineData(Warrior, 9, "PowerUpWarriorMatch7")]
        [InlineData(Ranger, 5, "PowerUpRangerMatch5")]
        [InlineData(Ranger, 6, "PowerUpRangerMatch6")]
        [InlineData(Ranger, 7, "PowerUpRangerMatch7")]
        public void ChainLengthDecidesTheHerosPowerUp(string hero, int length, string powerUp)
        {
            var player = Play("Green", "Blue", hero);

            player.Execute("drag " + Chain(length));
            player.Execute("wait 4");

            Assert.Equal(new[] { powerUp + "/Red" }, PowerUps(player.Execute("show")));
        }

        [Fact]
        public void RangersChainOfTenLeavesTwoPowerUpsOnTwoCells()
        {
            var player = Play("Red", "Green", Ranger);

            player.Execute("drag " + Chain(9) + " 2,2");
            player.Execute("wait 4");
            var show = player.Execute("show");

            // at the chain's last rune (2,2, fallen to 2,0) and five runes back (4,0); each rune scored once
            Assert.Equal(new[] { "PowerUpRangerMatch5/Red", "PowerUpRangerMatch5/Red" }, TestPlayer.Row(show, 0).Where((c, x) => x == 2 || x == 4));
            Assert.Contains("LblContraint \"14\", LblLevelProgress \"100/1000\"", show);
        }

        [Fact]
        public void ChainThroughAPowerUpDestroysItsAreaAndTheBoardRefills()
        {
            var player = Play("PowerUpWarriorMatch5/Red", "Green");

            player.Execute("drag 0,0 1,1 2,2");
            player.Execute("wait 4");
            var show = player.Execute("show");

            // two runes and the power-up (50), then the knife's row: four runes
            Assert.Contains("LblContraint \"14\", LblLevelProgress \"110/1000\"", show);
            AssertFullBoardWithoutPowerUps(show);
        }

        [Fact]
        public void ChainThroughTwoPowerUpsFiresTheirCombo()
        {
            var player = Play("PowerUpWarriorMatch5/Red", "PowerUpWarriorMatch5/Red");

            player.Execute("drag 2,2 3,2");
            player.Execute("wait 4");
            var show = player.Execute("show");

            // two power-ups, then the double throw's cross through P: three runes of its row, four of its column
            Assert.Contains("LblContraint \"14\", LblLevelProgress \"170/1000\"", show);
            AssertFullBoardWithoutPowerUps(show);
        }

        [Fact]
        public void RangersPowerUpFiresWithTheRangerAsHero()
        {
            var player = Play("PowerUpRangerMatch5/Red", "Green", Ranger);

            player.Execute("drag 0,0 1,1 2,2");
            player.Execute("wait 4");
            var show = player.Execute("show");

            // two runes and the power-up, then the precise shot on along the drag: 3,3 and 4,4
            Assert.Contains("Hero MainRoleRanger", show);
            Assert.Contains("LblContraint \"14\", LblLevelProgress \"90/1000\"", show);
            AssertFullBoardWithoutPowerUps(show);
        }

        [Fact]
        public void WorkerWhoseChainDoesNotFitPassesOn()
        {
            var player = Play("Green", "Blue");

            player.Execute("drag " + Chain(3));
            player.Execute("wait 3");
            var supervisor = CellSuperVisor.Instance;
            var workers = new[]
            {
                supervisor.GetWorkerByType<WorkerCreatorPowerUp>(),
                supervisor.GetWorkerByType<WorkerWarriorParent>().GetWorkerByType<WorkerKnifeThrow>(),
                supervisor.GetWorkerByType<WorkerRangerParent>(),
            };
            var ended = 0;
            foreach (var worker in workers)
            {
                worker.WorkerEndEvent += (sender, e) => ended++;
                worker.MeetSpecificPoint(worker.MessageMeetSpecificPoint, new Point(2, 0));
            }

            Assert.All(workers, w => Assert.False(w.IsActual));
            Assert.Equal(workers.Length, ended);
            Assert.Contains("LblContraint \"14\", LblLevelProgress \"30/1000\"", player.Execute("show"));
        }

        /// <summary>No power-up left, and a piece in every cell.</summary>
        private static void AssertFullBoardWithoutPowerUps(string show)
        {
            Assert.Empty(PowerUps(show));
            foreach (var y in Enumerable.Range(0, 5))
            {
                var row = Regex.Match(show, "^  " + y + ": (.*)$", RegexOptions.Multiline).Groups[1].Value.Split(' ').Where(c => c.Length > 0).ToArray();
                Assert.Equal(5, row.Length);
                Assert.DoesNotContain(".", row);
            }
        }

        /// <summary>The first cells of the red chain.</summary>
        private static string Chain(int length)
        {
            return string.Join(" ", "0,0 1,0 2,0 3,0 4,0 4,1 3,1 2,1 1,1".Split(' ').Take(length));
        }

        /// <summary>The power-ups on the board in the show output.</summary>
        private static string[] PowerUps(string show)
        {
            return Regex.Matches(show, "PowerUp\\w+/\\w+").Cast<Match>().Select(m => m.Value).ToArray();
        }

        /// <summary>
        /// Level 1 with this board (score to reach 1000) started from its loadout with the given hero, the
        /// mouse free. The hero is chosen as the game keeps it, in the setting "current_hero", read at start.
        /// </summary>
        private static PlayerHost Play(string p, string q, string hero = Warrior)
        {
            var player = TestPlayer.Start();
            if (hero != Warrior)
            {
                PlayerPrefsHelper.SetString("current_hero", hero);
                player = TestPlayer.Start(TestPlayer.DataFolder);
            }
            var cells = string.Join(" ", Board).Replace(" P ", " " + p + " ").Replace(" Q ", " " + q + " ").Split(' ');
            var elements = cells.Select((c, i) => string.Format("<Element X=\"{0}\" Y=\"{1}\" ExternalType=\"{2}\" {3}/>",
                i % 5, 4 - i / 5, c.Contains('/') ? c.Split('/')[0] : "Rune" + c, c.Contains('/') ? "Color=\"" + c.Split('/')[1] + "\" " : ""));
            var level = File.ReadAllText(Path.Combine(Resources.RootPath, "Levels", "Level_001.EQLevel"))
                .Replace("<Score>100</Score>", "<Score>1000</Score>")
                .Replace("</ElementGrid>", string.Concat(elements) + "</ElementGrid>");
            player.StartAsLevelOne(level);
            return player;
        }
    }
}
