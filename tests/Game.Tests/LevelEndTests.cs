/*
 * Drives level 1 to its end through text commands sent to a PlayerHost, then reads the popups back
 * from the "show" text and checks the profile, hero and progress singletons. Each test starts from
 * Play, which rewrites the shipped level file's score, moves and first-pass gold tags and fills
 * its grid from Board before starting it, so one drag along the bottom row gives a known score.
 * Where a test needs a state the board can't produce, such as coins, experience, energy or earlier
 * won levels, it sets that state directly on the singletons after Play and before the commands
 * that depend on it.
 */
using System.IO;
using System.Linq;

using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.AppEngine.Infrascructure.User;
using Assets.Scripts.GUI.Map;
using Assets.Scripts.Levels;
using Assets.Scripts.Levels.Progress;
using Assets.Scripts.Shared;

using UnityEngine;

using Player;

using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The end of level 1 through the player's commands, on the fixed board of PlayTests: the win and
    /// loss popups, the continue offer, the level-up, pause, and the five-levels and first-pass popups.
    /// </summary>
    public class LevelEndTests
    {
        /// <summary>
        /// Row 0 of Board is the top of the grid, because Play places row r at Y = 4 - r; the last
        /// row, with four reds, lies at Y 0, which is where Chain drags.
        /// </summary>
        private static readonly string[] Board =
        {
            "Yellow Green Blue Red Yellow",
            "Green Yellow Red Blue Green",
            "Blue Red Blue Yellow Red",
            "Yellow Blue Green Green Yellow",
            "Red Red Red Red Green",
        };

        /// <summary>A chain of three on the bottom row: 30 points.</summary>
        private const string Chain = "drag 0,0 1,0 2,0";

        /// <summary>
        /// With score 30 the single chain meets both the target and the one-star mark, so the win
        /// shows exactly one star. The restart on the same data folder then checks that progress
        /// and coins were saved, not only held in memory.
        /// </summary>
        [Fact]
        public void WinShowsItsStarAndRewardsAndTheMapOpensLevelTwoAlsoAfterARestart()
        {
            var player = Play(score: 30);

            player.Execute(Chain);
            player.Execute("wait 6");
            // Coins are read after the win, so they include the level's reward. The popup must
            // show that same total, and it must be above zero because a new profile starts with
            // none.
            var coins = UserProfileManager.Instance.CurrencySoft.TotalValue;

            Assert.Contains("UI PopupGameResultWin: LblLevelNumber \"1\", LblScore \"30\", LblSoftCurrency \"" + coins + "\"", player.Execute("show"));
            Assert.True(coins > 0);
            // One child under imgStar1 and none under imgStar2 is how one earned star appears on
            // the win popup.
            Assert.Equal(1, GameObject.Find("imgStar1").transform.childCount);
            Assert.Equal(0, GameObject.Find("imgStar2").transform.childCount);
            player.Execute("click BtnGoToMap");
            player.Execute("wait 1");
            // There are 80 levels in all: after the win, levels 1 and 2 are open and the other 78
            // are locked.
            Assert.Contains("Levels open: 1(1 stars), 2(0 stars); 78 locked", player.Execute("show"));

            // Starting again on TestPlayer.DataFolder reuses the saved data. The map must
            // therefore list the same open levels, and the coin total must stay the same, neither
            // lost nor paid a second time.
            var again = TestPlayer.Start(TestPlayer.DataFolder);
            Assert.Contains("Levels open: 1(1 stars), 2(0 stars); 78 locked", again.Show());
            Assert.Equal(coins, UserProfileManager.Instance.CurrencySoft.TotalValue);
        }

        [Fact]
        public void NextLevelStartsLevelTwo()
        {
            var player = Play(score: 30);
            player.Execute(Chain);
            player.Execute("wait 6");

            player.Execute("click BtnStartNextLevel");
            player.Execute("wait 1");
            Assert.Contains("UI PopupLoadout: LblLevelNumber \"2\"", player.Execute("show"));
            player.Execute("click BtnStartGame");
            player.Execute("wait 2");

            // Level 2 has its own rules: 20 moves and two enemies to kill. These are the values
            // LevelsTests reads from Level_002.
            Assert.Contains("LblContraint \"20\", LblLevelProgress \"0/2\"", player.Execute("show"));
        }

        [Fact]
        public void ContinueBoughtWithCoinsAddsMovesAndPlayGoesOn()
        {
            var player = Play(moves: 1);
            // Coins are added before the move because the continue is bought with them.
            UserProfileManager.Instance.ModifySoftCurrencyValue(500);
            player.Execute(Chain);
            player.Execute("wait 3");
            Assert.Contains("UI PopupOutOfConstraint: LblTitle \"Moves!\", LblCountIncreaseConstraint \"5\"", player.Execute("show"));

            player.Execute("click BtnBuy");
            player.Execute("drag 0,1 1,0 2,1");
            // Of the 5 bought moves this drag uses one, which leaves 4. The asserted progress puts
            // the two chains together at 60 of the default 100 points.
            player.Execute("wait 3");
            var show = player.Execute("show");

            // 500 coins minus the price of the continue leaves 350, so the offer costs 150.
            Assert.Equal(350, UserProfileManager.Instance.CurrencySoft.TotalValue);
            Assert.DoesNotContain("UI PopupOutOfConstraint", show);
            Assert.Contains("LblContraint \"4\", LblLevelProgress \"60/100\"", show);
        }

        [Fact]
        public void ContinueNotTakenInTimeShowsTheLossWhoseRestartStartsTheLevelAgain()
        {
            var player = Play(moves: 1);
            player.Execute(Chain);
            // Eighteen seconds without buying lets the continue offer run out, so the loss popup
            // takes its place, still showing the 30 points.
            player.Execute("wait 18");
            var show = player.Execute("show");

            Assert.DoesNotContain("UI PopupOutOfConstraint", show);
            Assert.Contains("UI PopupGameResult: LblLevelNumber \"1\", LblScore \"30\"", show);
            player.Execute("click BtnRestart");
            player.Execute("wait 1");
            player.Execute("click BtnStartGame");
            player.Execute("wait 2");
            // The restart brings the level back as Play set it: one move and no progress.
            Assert.Contains("LblContraint \"1\", LblLevelProgress \"0/100\"", player.Execute("show"));
        }

        [Fact]
        public void LevelUpShowsTheNewLevelAndTheStatsGained()
        {
            var player = Play(score: 30);
            // The pause popup shows a new hero at 0/100 experience. These 95 points plus the
            // experience paid by the win must pass 100, which raises the hero to level 2.
            RepositoryHeroes.Instance.CurrentHero.IncreaseExp(95);
            player.Execute(Chain);
            player.Execute("wait 8");
            var show = player.Execute("show");

            Assert.Contains("UI PopupLevelUp: LblHeroName \"Warrior\", LblHeroRole \"Warrior\", LblHeroLevel \"2\"", show);
            Assert.Contains("LblHeroHealth \"135\", LblDiffHealth \"+12\", LblHeroArmor \"4\", LblDiffArmor \"+0\", LblHeroDamage \"14\", LblDiffDamage \"+2\"", show);
            // Both the level-up tutorial overlay and the level-up popup are closed before the win
            // popup is checked.
            player.Execute("click _EQUITutorial_LevelUp(Clone)/btnClose");
            player.Execute("click BtnResume");
            Assert.Contains("UI PopupGameResultWin: LblLevelNumber \"1\", LblScore \"30\", LblSoftCurrency", player.Execute("show"));
            Assert.Equal(2, RepositoryHeroes.Instance.CurrentHero.Level);
        }

        [Fact]
        public void HeroAtTheTopLevelWinsWithoutALevelUpAndItsXpHasNoTotal()
        {
            var player = Play(score: 30);
            // 20000 experience puts the hero at level 20, so the win raises nothing. The XP label
            // then holds a single number, with thousands separators allowed, and no total.
            RepositoryHeroes.Instance.CurrentHero.IncreaseExp(20000);
            player.Execute(Chain);
            player.Execute("wait 8");

            Assert.Matches("UI PopupGameResultWin: .*LblPercentXP \"[\\d,]+\"", player.Execute("show"));
            Assert.Equal(20, RepositoryHeroes.Instance.CurrentHero.Level);
        }

        [Fact]
        public void PauseContinuesOpensTheSettingsAndGoesToTheMap()
        {
            var player = Play();

            player.Execute("click BtnPause");
            Assert.Contains("UI PopupPause: LblGameLevel \"1\", LblPlayerName \"Warrior\", LblPlayerLevel \"1\", LblExp \"0/100\"; buttons: BtnContinueGame, BtnRestartLevel, BtnGoToMap, BtnSettings", player.Execute("show"));
            player.Execute("click BtnContinueGame");
            var show = player.Execute("show");
            Assert.DoesNotContain("PopupPause", show);
            Assert.Contains("buttons: BtnPause", show);
            // Escape opens the pause popup again so that its settings button can be clicked. The
            // settings are then closed with their own close button before the test goes to the
            // map.
            player.Execute("key Escape");
            player.Execute("click BtnSettings");
            Assert.Contains("UI PopupSettings", player.Execute("show"));
            player.Execute("click _EQUISettings(Clone)/btnClose");
            player.Execute("click BtnGoToMap");
            player.Execute("wait 1");

            Assert.Contains("Scene: Map", player.Execute("show"));
        }

        [Fact]
        public void PauseRestartsOnlyWithEnergy()
        {
            var player = Play();
            // Subtracting the whole total leaves exactly zero energy, whatever amount the profile
            // started with.
            UserProfileManager.Instance.ModifyEnergy(-UserProfileManager.Instance.Energy.TotalValue);

            player.Execute("click BtnPause");
            player.Execute("click BtnRestartLevel");
            Assert.Contains("UI PopupGetEnergy", player.Execute("show"));
            player.Execute("click _EQUIGetEnergy(Clone)/btnClose");
            // One energy is enough for the restart, which then goes through level 1's loadout.
            UserProfileManager.Instance.ModifyEnergy(1);
            player.Execute("click BtnRestartLevel");
            player.Execute("wait 1");

            Assert.Contains("UI PopupLoadout: LblLevelNumber \"1\"", player.Execute("show"));
        }

        [Fact]
        public void FiveLevelsBonusThenFirstPassGoldArePaidOnAccept()
        {
            var player = Play(score: 30, firstPassGold: 3);
            for (int i = 1; i < 5; i++)
            {
                // LevelNumber counts from zero, so indices 1 to 4 are levels 2 to 5. Together with
                // level 1, won by the chain, they complete the first group of five.
                LevelsProgressStorage.Instance.Update(new LevelNumber(i), new LevelProgress(100, 1, 10, 1, 5, true));
            }
            // The 4 is one hard coin for each of the four stored progresses, whose fourth value is
            // 1. The first-pass gold of 3 is paid only after the second popup is accepted.
            var gold = 4 + GameData.LevelInfo.GlobalSpecificationsConfig.HardCurrencyRewardOn5LevelGropFinished;
            player.Execute(Chain);
            player.Execute("wait 6");

            Assert.Contains("UI PopupFiveLevelsCompleted: LblHeroRole \"\", LblCurrencySoft", player.Execute("show"));
            player.Execute("click BtnAcceptRewards");
            player.Execute("wait 3");
            Assert.Equal(gold, UserProfileManager.Instance.CurrencyHard.TotalValue);
            Assert.Contains("UI PopupFirstPass: LblCountHardCurrency \"3\"", player.Execute("show"));
            player.Execute("click BtnAccept");
            Assert.Equal(gold + 3, UserProfileManager.Instance.CurrencyHard.TotalValue);
        }

        /// <summary>Level 1 on the fixed board, started: its score (also the first star), moves and first-pass gold.</summary>
        private static PlayerHost Play(int score = 100, int moves = 15, int firstPassGold = 0)
        {
            var player = TestPlayer.Start();
            // Element i goes to column i % 5 and row 4 - i / 5. For example, i = 20 gives X 0 and
            // Y 0, and word 0 of Board[4] is Red, so that element reads ExternalType RuneRed.
            var elements = Enumerable.Range(0, 25).Select(i => string.Format(
                "<Element X=\"{0}\" Y=\"{1}\" ExternalType=\"Rune{2}\" />", i % 5, 4 - i / 5, Board[i / 5].Split(' ')[i % 5]));
            // Each Replace changes the level only if the shipped file holds exactly that default
            // tag; otherwise the shipped value stays, with no error. Score1Star is set to the same
            // value as Score, so reaching the target also earns the first star.
            var level = File.ReadAllText(Path.Combine(Resources.RootPath, "Levels", "Level_001.EQLevel"))
                .Replace("<Score>100</Score>", "<Score>" + score + "</Score>")
                .Replace("<Score1Star>100</Score1Star>", "<Score1Star>" + score + "</Score1Star>")
                .Replace("<MovesCount>15</MovesCount>", "<MovesCount>" + moves + "</MovesCount>")
                .Replace("<FirstPassMoneyHard>0</FirstPassMoneyHard>", "<FirstPassMoneyHard>" + firstPassGold + "</FirstPassMoneyHard>")
                .Replace("</ElementGrid>", string.Concat(elements) + "</ElementGrid>");
            // The rewritten text is handed over as the content of level 1.
            player.StartAsLevelOne(level);
            return player;
        }
    }
}
