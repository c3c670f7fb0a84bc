/*
 * Plays level 1 through PlayerHost text commands on a fixed board written into the level file,
 * then checks the board, labels, energy and level events the game shows. OpenLevel inserts 25
 * Element tags into the shipped Level_001 text and opens the level at its loadout. Play then
 * clicks BtnStartGame and waits, so that drags can follow. Each test sends drag, wait and show
 * commands in that order and compares the show output. TestPlayer.Row reads rows from that output,
 * with y=0 as the bottom row.
 */
using System.IO;
using System.Linq;

using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.AppEngine.Infrascructure.User;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Levels;
using Assets.Scripts.Shared;

using UnityEngine;

using Player;

using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Level 1 played through the player's commands, on a board filled from the level file: this one,
    /// top row (y=4) first, colours of runes.
    /// </summary>
    public class PlayTests
    {
        /// <summary>
        /// Rows run from top (y=4) to bottom (y=0). OpenLevel places index i at x = i % 5 and y = 4
        /// - i / 5, so the first "Red" of Board[4] lands at 0,0. The reds at 0,0 1,0 2,0 are the
        /// chain the scoring tests drag.
        /// </summary>
        private static readonly string[] Board =
        {
            "Yellow Green Blue Red Yellow",
            "Green Yellow Red Blue Green",
            "Blue Red Blue Yellow Red",
            "Yellow Blue Green Green Yellow",
            "Red Red Red Red Green",
        };

        [Fact]
        public void StartFromTheLoadoutTakesEnergyAndFillsTheBoard()
        {
            var player = OpenLevel();
            // Read before the start, so the assertion checks that starting the level costs exactly
            // one energy, whatever the profile held.
            var energy = UserProfileManager.Instance.Energy.TotalValue;

            player.Execute("click BtnStartGame");
            player.Execute("wait 2");
            var show = player.Execute("show");

            Assert.Equal(energy - 1, UserProfileManager.Instance.Energy.TotalValue);
            // Row returns rows bottom-up, so the top-first Board is reversed for the comparison:
            // Row(show, 0) must equal Board[4].
            Assert.Equal(Board.Reverse(), Enumerable.Range(0, 5).Select(y => string.Join(" ", TestPlayer.Row(show, y))));
            // The move limit 15 and score target 100 are OpenLevel's defaults.
            Assert.Contains("LblContraint \"15\", LblLevelProgress \"0/100\"", show);
            Assert.Contains("Hero MainRoleWarrior: health", show);
        }

        [Fact]
        public void ChainOfThreeIsRemovedThePiecesDropAndRefillAndTheMoveScores()
        {
            var player = Play();

            // Removes the three bottom reds. Each of columns 0 to 2 drops by one, so the new row 0
            // starts with the old row 1's "Yellow Blue Green", while columns 3 and 4 keep their
            // cells.
            player.Execute("drag 0,0 1,0 2,0");
            player.Execute("wait 3");
            var show = player.Execute("show");

            Assert.Equal("Yellow Blue Green Red Green", string.Join(" ", TestPlayer.Row(show, 0)));
            Assert.Equal("Blue Red Blue Green Yellow", string.Join(" ", TestPlayer.Row(show, 1)));
            Assert.Equal("Green Yellow Red Yellow Red", string.Join(" ", TestPlayer.Row(show, 2)));
            Assert.Equal("Yellow Green Blue Blue Green", string.Join(" ", TestPlayer.Row(show, 3)));
            // Top cells x=0..2 are refilled with runes the test cannot predict, so only x=3 and
            // x=4 are compared and the row length is checked.
            Assert.Equal(new[] { "Red", "Yellow" }, TestPlayer.Row(show, 4).Skip(3));
            Assert.Equal(5, TestPlayer.Row(show, 4).Length);
            // One of the 15 moves is used, and the three runes score 30.
            Assert.Contains("LblContraint \"14\", LblLevelProgress \"30/100\"", show);
        }

        [Fact]
        public void ChainOfTwoChangesNothing()
        {
            AssertDragChangesNothing("drag 0,0 1,0");
        }

        [Fact]
        public void RunesOfAnotherColourDoNotJoin()
        {
            // At y=1 these cells hold Blue, Green and Green, so the colours differ.
            AssertDragChangesNothing("drag 1,1 2,1 3,1");
        }

        [Fact]
        public void RuneThatIsNoNeighbourDoesNotJoin()
        {
            // All three are red, but 3,0 lies two cells from 1,0.
            AssertDragChangesNothing("drag 0,0 1,0 3,0");
        }

        [Fact]
        public void MovingBackRemovesTheLastRune()
        {
            // Returning to 1,0 drops 2,0 and leaves a chain of two, which scores nothing, as in
            // the chain-of-two test.
            AssertDragChangesNothing("drag 0,0 1,0 2,0 1,0");
        }

        [Fact]
        public void DiagonalNeighboursJoin()
        {
            var player = Play();

            // The cells 1,1 2,2 3,3 are all Blue along the diagonal, and they score like a
            // straight chain of three.
            player.Execute("drag 1,1 2,2 3,3");
            player.Execute("wait 3");

            Assert.Contains("LblContraint \"14\", LblLevelProgress \"30/100\"", player.Execute("show"));
        }

        [Fact]
        public void ReachingTheScoreWins()
        {
            // With a target of 30, the single chain of three reaches it.
            var player = Play(score: 30);
            var events = TestPlayer.Events();

            player.Execute("drag 0,0 1,0 2,0");
            player.Execute("wait 3");

            // Single() requires that the move raised exactly one event.
            Assert.Equal(EventMessages.EventLevelObjectivesAchieved, events.Single().Split(' ')[0]);
        }

        [Fact]
        public void RunningOutOfMovesMeetsTheRestriction()
        {
            var player = Play(moves: 1);
            var events = TestPlayer.Events();

            player.Execute("drag 0,0 1,0 2,0");
            player.Execute("wait 3");

            // With one move, the drag uses the last move, and the only event carries EndedMoves as
            // the fail type.
            Assert.Equal(new[] { EventMessages.EventLevelObjectivesAtRestriction + " " + LevelFailTypeEnum.EndedMoves }, events);
        }

        [Fact]
        public void LevelWithPurpleDropsFillsWithPurpleRunesAndAChainOfThemScores()
        {
            var player = TestPlayer.Start();
            // Swaps the four colour weights of the shipped level for Purple alone and starts the
            // shipped board, not OpenLevel's. Every rune, both the starting ones and the refills,
            // must then be Purple.
            player.StartAsLevelOne(File.ReadAllText(Path.Combine(Resources.RootPath, "Levels", "Level_001.EQLevel"))
                .Replace("<Red>25</Red><Green>25</Green><Blue>25</Blue><Yellow>25</Yellow>", "<Purple>100</Purple>"));
            var before = player.Execute("show");

            player.Execute("drag 0,0 1,0 2,0");
            player.Execute("wait 3");
            var show = player.Execute("show");

            Assert.Equal(Enumerable.Repeat("Purple", 25), Enumerable.Range(0, 5).SelectMany(y => TestPlayer.Row(before, y)));
            Assert.Equal(Enumerable.Repeat("Purple", 25), Enumerable.Range(0, 5).SelectMany(y => TestPlayer.Row(show, y)));
            Assert.Contains("LblLevelProgress \"30/100\"", show);
        }

        /// <summary>
        /// The show text must match exactly, so the move count, score and every cell stay
        /// unchanged.
        /// </summary>
        private static void AssertDragChangesNothing(string drag)
        {
            var player = Play();
            var before = player.Execute("show");

            player.Execute(drag);
            player.Execute("wait 3");

            Assert.Equal(before, player.Execute("show"));
        }

        /// <summary>Level 1 with this board (and the given score to reach and moves), its loadout open.</summary>
        private static PlayerHost OpenLevel(int score = 100, int moves = 15)
        {
            var player = TestPlayer.Start();
            // Builds one tag per cell. For example, i = 7 gives X=2, Y=3 and the third colour of
            // Board[1], so "RuneRed".
            var elements = Enumerable.Range(0, 25).Select(i => string.Format(
                "<Element X=\"{0}\" Y=\"{1}\" ExternalType=\"Rune{2}\" />", i % 5, 4 - i / 5, Board[i / 5].Split(' ')[i % 5]));
            // Each Replace needs the exact tag text of the shipped file. The cell tags are placed
            // just before </ElementGrid>.
            var level = File.ReadAllText(Path.Combine(Resources.RootPath, "Levels", "Level_001.EQLevel"))
                .Replace("<Score>100</Score>", "<Score>" + score + "</Score>")
                .Replace("<MovesCount>15</MovesCount>", "<MovesCount>" + moves + "</MovesCount>")
                .Replace("</ElementGrid>", string.Concat(elements) + "</ElementGrid>");
            player.OpenAsLevelOne(level);
            return player;
        }

        /// <summary>The level started from its loadout, the hero come, the mouse free.</summary>
        private static PlayerHost Play(int score = 100, int moves = 15)
        {
            // Starting from the loadout costs energy, as the first test checks.
            var player = OpenLevel(score, moves);
            player.Execute("click BtnStartGame");
            player.Execute("wait 2");
            return player;
        }

    }
}
