/*
 * Plays each board special through the player's text commands, then checks the show output and the
 * game manager's events. Play loads a shipped level file and lets a test edit its XML. It then
 * adds one Rune element per lettered cell before </ElementGrid> and starts the level in level 1's
 * place. Cells marked "." get no rune, so the level's own piece there stays. Board strings run top
 * row first, so on five rows string i becomes y = 4 - i, and drag points read x,y. Row and Cells
 * pick cells out of the show text by y.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using Assets.Scripts.Animation.PlayerObjects;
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
    /// The board specials played through the player's commands, each on its shipped level (levels 3 to 10)
    /// with a fixed board: the level's own special pieces stay where the file puts them ("." below), the
    /// other cells get the runes given (top row first, R G B Y).
    /// </summary>
    public class SpecialsTests
    {
        [Fact]
        public void SupplyTakenIntoAChainIsCollectedAndTheLastOneWins()
        {
            // Level 3: the supply at (3,2) lies between red runes at (1,2) and (2,1), and the
            // first drag joins them through it.
            var player = Play(3, "Y . B G B", "B R B G B", "Y R B . G", ". B R R B", "B B G B R");
            // Subscribes before any play, so every later event is recorded; an empty list means no
            // objective event has fired yet.
            var events = TestPlayer.Events();

            player.Execute("drag 1,2 2,1 3,2");
            player.Execute("wait 3");
            var show = player.Execute("show");

            Assert.Contains("LblLevelProgress \"1/3\"", show);
            Assert.Contains("Specials done: supplies collected 1", show);
            Assert.Equal(2, Regex.Matches(show, "SpecialCollect1Match/Red").Count);
            Assert.Empty(events);

            player.Execute("drag 1,3 1,2 0,1");
            player.Execute("wait 3");

            Assert.Contains("LblLevelProgress \"3/3\"", player.Execute("show"));
            // Progress jumps from 1/3 to 3/3 with the second chain. Each entry is Info, a space,
            // then the carried object, so the first word is the event's Info.
            Assert.Equal(EventMessages.EventLevelObjectivesAchieved, events.Single().Split(' ')[0]);
        }

        [Fact]
        public void VillagerReachingTheBottomRowIsBroughtDownAndCounts()
        {
            // Level 4: the villager at (1,3) stands on the red column x=1, y=0..2, which the drag
            // clears. The blue villager at (3,3) stays, as row 3 index 3 shows.
            var player = Play(4, "B Y G Y B", "Y . B . G", "B R Y G Y", "Y R B G B", "B R Y G Y");
            var events = TestPlayer.Events();

            player.Execute("drag 1,0 1,1 1,2");
            player.Execute("wait 3");
            var show = player.Execute("show");

            Assert.Contains("LblLevelProgress \"1/2\"", show);
            Assert.Equal(new[] { "SpecialDropping/Blue" }, Cells(show).Where(c => c.StartsWith("SpecialDropping")));
            Assert.Equal("SpecialDropping/Blue", Row(show, 3)[3]);

            // The green column x=3, y=0..2 under the second villager brings it down too.
            player.Execute("drag 3,0 3,1 3,2");
            player.Execute("wait 3");

            Assert.DoesNotContain("SpecialDropping", player.Execute("show"));
            Assert.Equal(EventMessages.EventLevelObjectivesAchieved, events.Single().Split(' ')[0]);
        }

        [Fact]
        public void ChainKicksTheDiggingsNextToItAndARowBrokenByTheFourthKickCounts()
        {
            // Level 10 on a board without hidden rows: the digging row 1 has taken three kicks, row 0 none.
            var diggings = Enumerable.Range(0, 5).Select(x => string.Format(
                "<Element X=\"{0}\" Y=\"1\" ExternalType=\"ObstacleDigging\"><Parameters><BackgroundTexture>Digging_1</BackgroundTexture><KickCounter>3</KickCounter></Parameters></Element>" +
                "<Element X=\"{0}\" Y=\"0\" ExternalType=\"ObstacleDigging\"><Parameters><BackgroundTexture>Digging_1</BackgroundTexture><KickCounter>0</KickCounter></Parameters></Element>", x));
            // The change strips every one-line Element, cuts the grid to five rows with none
            // hidden, and adds the diggings. Rows 0 and 1 are then all digging, and the five reds
            // of row 2 lie directly on row 1.
            var player = Play(10, new[] { "B Y G Y R", "G Y G Y Y", "R R R R R", ". . . . .", ". . . . ." }, level =>
                Regex.Replace(level, "<Element .*?</Element>\\s*", string.Empty)
                    .Replace("<Rows>7</Rows>", "<Rows>5</Rows>").Replace("<VisibleRows>5</VisibleRows>", string.Empty)
                    .Replace("</ElementGrid>", string.Concat(diggings) + "</ElementGrid>"));
            var before = player.Execute("show");

            player.Execute("drag 0,2 1,2 2,2 3,2 4,2");
            player.Execute("wait 4");
            var show = player.Execute("show");

            // Row 1 had three kicks before the chain beside it and is gone after it. Row 0 touches
            // no chain and still shows no kicks.
            Assert.Equal(Enumerable.Repeat("ObstacleDigging[kicks:3]", 5), Row(before, 1));
            Assert.Equal(Enumerable.Repeat("ObstacleDigging[kicks:0]", 5), Row(show, 0));
            Assert.DoesNotContain("ObstacleDigging", string.Join(" ", Row(show, 1)));
            Assert.Contains("LblLevelProgress \"1/2\"", show);
            Assert.Contains("Specials done: rows dug 1", show);
        }

        [Fact]
        public void IcedVillagerThawsInAChainAndIsFreedInTheNext()
        {
            // Level 8 with one iced villager, at (1,2) between reds at (0,3) and (2,3), so the
            // drag runs through it.
            var player = Play(8, new[] { "R Y R Y B", "R G R Y B", "B . G . B", "Y G B B B", "B G Y R B" },
                level => level.Replace("<IcedHumanoidsCount>2</IcedHumanoidsCount>", "<IcedHumanoidsCount>1</IcedHumanoidsCount>"));
            var events = TestPlayer.Events();

            Assert.Equal("HumanoidIced/Red[ice:OneQuorter]", Row(player.Execute("show"), 2)[1]);
            player.Execute("drag 0,3 1,2 2,3");
            player.Execute("wait 3");
            var show = player.Execute("show");

            // One chain only thaws it: the ice reaches FreeFromTexture and no event fires. The
            // same path again frees it.
            Assert.Equal("HumanoidIced/Red[ice:FreeFromTexture]", Row(show, 2)[1]);
            Assert.Empty(events);

            player.Execute("drag 0,3 1,2 2,3");
            player.Execute("wait 3");
            show = player.Execute("show");

            Assert.DoesNotContain("HumanoidIced/Red", show);
            Assert.Contains("Specials done: iced villagers freed 1", show);
            Assert.Equal(EventMessages.EventLevelObjectivesAchieved, events.Single().Split(' ')[0]);
        }

        [Fact]
        public void EachKeyInAChainTurnsTheRunicDoorAndTheLastOneOpensIt()
        {
            // Level 6: the door at (2,2) needs two keys. The first chain runs from (1,1) through
            // the door to the green at (3,2).
            var player = Play(6, "B Y G Y B", "R G R . B", "B G . G B", "Y . G B B", "B G Y R B");
            var events = TestPlayer.Events();

            Assert.Equal("RunicDoor/Green[keys:0/2]", Row(player.Execute("show"), 2)[2]);
            player.Execute("drag 1,1 2,2 3,2");
            player.Execute("wait 3");
            var show = player.Execute("show");

            Assert.Equal("RunicDoor/Green[keys:1/2]", Row(show, 2)[2]);
            Assert.Equal("RunicDoorKey/Green", Row(show, 2)[3]);

            // After the first chain a green key stands at (3,2), where this drag starts, again
            // passing through the door.
            player.Execute("drag 3,2 2,2 2,1");
            player.Execute("wait 4");
            show = player.Execute("show");

            Assert.DoesNotContain("RunicDoor", show);
            Assert.Contains("LblLevelProgress \"1/1\"", show);
            Assert.Equal(EventMessages.EventLevelObjectivesAchieved, events.Single().Split(' ')[0]);
        }

        [Fact]
        public void SlimesNextToAChainAreClearedAndScore()
        {
            // Level 9 with its score target lowered from 100 to 90, so this one chain meets it.
            // The red drag (1,0), (1,1), (2,2) passes beside the "." cells at (2,1) and (2,3).
            var player = Play(9, new[] { "B Y G Y B", "R G . Y B", "B G R G B", "Y R . B B", "B R Y R B" },
                level => level.Replace("<Score>100</Score>", "<Score>90</Score>"));
            var events = TestPlayer.Events();

            // Regex.Escape keeps the brackets literal; both slimes start with one kick.
            Assert.Equal(2, Regex.Matches(player.Execute("show"), Regex.Escape("ObstacleSlime[kicks:1]")).Count);
            player.Execute("drag 1,0 1,1 2,2");
            player.Execute("wait 3");
            var show = player.Execute("show");

            Assert.DoesNotContain("ObstacleSlime", show);
            Assert.Contains("LblLevelProgress \"90/90\"", show);
            Assert.Equal(EventMessages.EventLevelObjectivesAchieved, events.Single().Split(' ')[0]);
        }

        [Fact]
        public void ThreePartObstacleTakesAKickForEachChainAndBreaksOnTheThird()
        {
            // Level 5 with a KickCounter of 1 added to each three-part barrel. The drag from (0,2)
            // through the red one at (0,1) to (1,1) gives it its second kick; the same drag again
            // breaks it.
            var player = Play(5, new[] { "Y Y G Y B", "R G B Y B", "R R . G B", ". R G B .", "B . . R B" },
                level => level.Replace("<BackgroundTexture>ThreePartsBreakableBarrel</BackgroundTexture>",
                    "<BackgroundTexture>ThreePartsBreakableBarrel</BackgroundTexture><KickCounter>1</KickCounter>"));

            player.Execute("drag 0,2 0,1 1,1");
            player.Execute("wait 3");
            var show = player.Execute("show");

            Assert.Equal("ObstacleThreePartsBreakable/Red[kicks:2]", Row(show, 1)[0]);
            // The blue barrel at (4,1), outside the chain, keeps its single kick.
            Assert.Equal("ObstacleThreePartsBreakable/Blue[kicks:1]", Row(show, 1)[4]);

            player.Execute("drag 0,2 0,1 1,1");
            player.Execute("wait 3");
            show = player.Execute("show");

            Assert.DoesNotContain("ObstacleThreePartsBreakable/Red", show);
            Assert.Contains("Specials done: three-part obstacles broken 1", show);
        }

        [Fact]
        public void BorderedObstaclesShowABorderOnTheSidesThatAreNotBordered()
        {
            // Same level 5 board; its bordered obstacles stand side by side at (1,0) and (2,0).
            var player = Play(5, "Y Y G Y B", "R G B Y B", "R R . G B", ". R G B .", "B . . R B");

            var row = Row(player.Execute("show"), 0);

            // Letters name the bordered sides: (1,0) lacks R and (2,0) lacks L, the two sides
            // where they meet.
            Assert.Equal("ObstacleSpaceBordered[border:LTB]", row[1]);
            Assert.Equal("ObstacleSpaceBordered[border:TRB]", row[2]);
        }

        [Fact]
        public void RuneOfAPocketsColourFallingOntoItIsTakenInAndScores()
        {
            // Level 1 with a red pocket added at (2,0). The blue chain (1,1), (2,1), (2,2) clears
            // the cells above it, so the red rune from (2,3) falls onto the pocket.
            var player = Play(1, new[] { "B Y G Y B", "G Y R Y B", "B G B G B", "Y B B R Y", "B G . R Y" }, level =>
                level.Replace("</ElementGrid>", "<Element X=\"2\" Y=\"0\" ExternalType=\"ObstaclePocket\" Color=\"Red\" /></ElementGrid>"));
            var before = player.Execute("show");

            player.Execute("drag 1,1 2,1 2,2");
            player.Execute("wait 3");
            var show = player.Execute("show");

            Assert.Equal("ObstaclePocket/Red[filled:0]", Row(before, 0)[2]);
            // No cell is shown as a bare ".", before or after the fall.
            Assert.DoesNotContain(".", Cells(before));
            Assert.Equal("ObstaclePocket/Red[filled:10]", Row(show, 0)[2]);
            Assert.DoesNotContain(".", Cells(show));
            Assert.Contains("LblLevelProgress \"50/100\"", show);
        }

        /// <summary>
        /// The level (changed as given) in level 1's place, with this board, started, the hero come. Level 1
        /// is the one the new user's map opens.
        /// </summary>
        private static PlayerHost Play(int levelNumber, string[] board, Func<string, string> change = null)
        {
            var player = TestPlayer.Start();
            var colours = new Dictionary<string, string> { { "R", "Red" }, { "G", "Green" }, { "B", "Blue" }, { "Y", "Yellow" } };
            var elements = new List<string>();
            for (int i = 0; i < board.Length; i++)
            {
                var cells = board[i].Split(' ');
                for (int x = 0; x < cells.Length; x++)
                {
                    if (colours.ContainsKey(cells[x]))
                    {
                        // Rows are given top first, so string i lands at y = board.Length - 1 - i;
                        // on five rows the first string is y=4.
                        elements.Add(string.Format("<Element X=\"{0}\" Y=\"{1}\" ExternalType=\"Rune{2}\" />", x, board.Length - 1 - i, colours[cells[x]]));
                    }
                }
            }
            // Level files carry a three-digit number: 3 gives Level_003.EQLevel.
            var level = File.ReadAllText(Path.Combine(Resources.RootPath, "Levels", string.Format("Level_{0:000}.EQLevel", levelNumber)));
            // The test's change runs before the runes are appended, so a change that strips
            // elements leaves Play's runes in place.
            level = (change == null ? level : change(level)).Replace("</ElementGrid>", string.Concat(elements) + "</ElementGrid>");
            player.StartAsLevelOne(level);
            return player;
        }

        /// <summary>
        /// The params form, for tests that need no change to the level file.
        /// </summary>
        private static PlayerHost Play(int levelNumber, params string[] board)
        {
            return Play(levelNumber, board, null);
        }

        /// <summary>The cells of a board row in the show output (piece type, colour and state).</summary>
        private static string[] Row(string show, int y)
        {
            // Each row in show reads two spaces, y, a colon. A missing row gives an empty group
            // and so an empty array. Unlike TestPlayer.Row, the Rune prefix is kept.
            var row = Regex.Match(show, "^  " + y + ": (.*)$", RegexOptions.Multiline).Groups[1].Value;
            return row.Split(' ').Where(c => c.Length > 0).ToArray();
        }

        /// <summary>All cells of the board in the show output.</summary>
        private static IEnumerable<string> Cells(string show)
        {
            // Rows 0 to 4 only, matching the five-row boards these tests build.
            return Enumerable.Range(0, 5).SelectMany(y => Row(show, y));
        }
    }
}
