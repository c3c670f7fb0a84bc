/*
 * Checks how level data is read and kept. LevelsLoader fills GameData.LevelInfo from a level file,
 * where an encrypted copy in the cache takes precedence over the shipped resource, and broken XML
 * is logged to the console. LevelGamePlayInfoProvider turns that info into gameplay rules, and
 * LevelsProgressStorage keeps won levels in PlayerPrefs and pays group rewards. Each test begins
 * with TestPlayer.Start so that the singletons it reads are set up.
 */
using System;
using System.IO;

using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GUI.Map;
using Assets.Scripts.Levels;
using Assets.Scripts.Levels.Progress;
using Assets.Scripts.Server.Levels;
using Assets.Scripts.Shared;

using UnityEngine;

using Xunit;

namespace Game.Tests
{
    public class LevelsTests
    {
        [Fact]
        public void LevelFileLoadsIntoLevelInfo()
        {
            TestPlayer.Start();

            // LevelNumber is a zero-based index, so LevelNumber(1) reads Level_002.
            LevelsLoader.InitializeLevelInfo(new LevelNumber(1));

            var objectives = GameData.LevelInfo.LevelObjectivesConfig;
            Assert.Equal(2, objectives.KillEnemies);
            Assert.True(objectives.Moves);
            Assert.Equal(20, objectives.MovesCount);
        }

        [Fact]
        public void LevelInfoTurnsIntoTheGameplayRules()
        {
            TestPlayer.Start();
            LevelsLoader.InitializeLevelInfo(new LevelNumber(0));

            var rules = new LevelGamePlayInfoProvider<PuzzleGameObject, ActionAreaGameObject>().GetLevelGamePlayInfo(GameData.LevelInfo);

            Assert.Equal(LevelPrimaryObjectiveEnum.Score, rules.ObjectivesPack.PrimaryObjective.PrimaryObjectiveType);
            Assert.Equal(15, rules.ObjectivesPack.Restriction.MovesAmount);
            // 250 points fall in level 1's two-star band.
            Assert.Equal(2, rules.ScoreRequiredForStars.GetStars(250));
        }

        [Fact]
        public void DownloadedEncryptedLevelWinsOverTheShippedOne()
        {
            TestPlayer.Start();
            var shipped = File.ReadAllText(Path.Combine(Resources.RootPath, "Levels", "Level_002.EQLevel"));
            var changed = shipped.Replace("<KillEnemies>2</KillEnemies>", "<KillEnemies>3</KillEnemies>");
            // The cache entry has the same name and extension as the shipped file and is encrypted
            // with HelperCrypt.Crypt. Only the kill count was changed, so the unchanged 20 moves
            // show that the rest of the level came through intact.
            FileExtensions.TextToCache("Levels/Level_002", ".EQLevel", HelperCrypt.Crypt(changed));

            LevelsLoader.InitializeLevelInfo(new LevelNumber(1));

            Assert.Equal(3, GameData.LevelInfo.LevelObjectivesConfig.KillEnemies);
            Assert.Equal(20, GameData.LevelInfo.LevelObjectivesConfig.MovesCount);
        }

        [Fact]
        public void BrokenLevelFileIsLoggedAndItsObjectivesAreNotTaken()
        {
            TestPlayer.Start();
            FileExtensions.TextToCache("Levels/Level_002", ".EQLevel", "<Level><LevelObjectivesConfig><KillEnemies>3");
            var output = new StringWriter();
            var standardOutput = Console.Out;
            // Console output is redirected to capture the loader's error. It is restored in
            // finally so that later tests write to the real console even if loading throws.
            Console.SetOut(output);
            try
            {
                LevelsLoader.InitializeLevelInfo(new LevelNumber(1));
            }
            finally
            {
                Console.SetOut(standardOutput);
            }

            Assert.Contains("Error: The XML text is not loaded", output.ToString());
            // A kill count of zero means nothing from the broken file reached the objectives.
            Assert.Equal(0, GameData.LevelInfo.LevelObjectivesConfig.KillEnemies);
        }

        [Fact]
        public void GlobalOptionsComeFromTheirFile()
        {
            TestPlayer.Start();

            Assert.True(GameData.Instance.GlobalLevelOptions.UseExternalGridFiller);
            Assert.False(GameData.Instance.GlobalLevelOptions.OpenAllLevels);
        }

        [Fact]
        public void WonLevelIsReadBackAfterRestartAndTheNextOneIsCurrent()
        {
            TestPlayer.Start();
            var level = new LevelNumber(2);
            LevelsProgressStorage.Instance.Update(level, new LevelProgress(420, 2, 30, 1, 55, true));

            // PlayerPrefs.Reload rereads what Update saved. Activator.CreateInstance with
            // nonPublic true calls the storage's non-public constructor to build a new object
            // rather than using Instance, so the asserts see only what was persisted.
            PlayerPrefs.Reload();
            var restarted = (LevelsProgressStorage)Activator.CreateInstance(typeof(LevelsProgressStorage), true);

            var progress = restarted.LevelsProgress[level.LevelIndex];
            Assert.Equal(420, progress.Score);
            Assert.Equal(2, progress.Stars);
            Assert.True(progress.HasWon);
            Assert.Equal(level.LevelIndex, restarted.LastLevelPlayed.LevelIndex);
            // After level index 2 is won, the current level is its Next, index 3.
            Assert.Equal(level.Next.LevelIndex, restarted.CurrentLevel.LevelIndex);
        }

        [Fact]
        public void TheLastLevelWonLeavesItTheHighestOpenAfterRestart()
        {
            TestPlayer.Start();
            LevelsProgressStorage.Instance.Update(LevelsProgressStorage.MaxLevel, new LevelProgress(420, 2, 30, 1, 55, true));

            PlayerPrefs.Reload();
            var restarted = (LevelsProgressStorage)Activator.CreateInstance(typeof(LevelsProgressStorage), true);

            // No level follows MaxLevel, so winning it leaves MaxLevel as the highest opened
            // level.
            Assert.Equal(LevelsProgressStorage.MaxLevel.LevelIndex, restarted.MaxOpenedLevel.LevelIndex);
            Assert.True(restarted.LevelsProgress[restarted.MaxOpenedLevel.LevelIndex].HasWon);
        }

        [Fact]
        public void FiveWonLevelsPayTheirRewardsOnceWithTheGroupBonus()
        {
            TestPlayer.Start();
            var storage = LevelsProgressStorage.Instance;
            for (int i = 5; i < 10; i++)
            {
                storage.Update(new LevelNumber(i), new LevelProgress(100, 1, 10, 1, 5, true));
            }
            var bonus = GameData.LevelInfo.GlobalSpecificationsConfig.HardCurrencyRewardOn5LevelGropFinished;

            // Levels 5 to 9 form one group. Each progress carries 10, 1 and 5 as its third to
            // fifth values, so five of them sum to 50, 5 and 25, with the group bonus added to the
            // middle sum. The second call returns Zero because the first call cleared the reward.
            var reward = storage.GetAndClearRewardOn5Finished(new LevelNumber(9), 2);

            Assert.Equal(new LevelReward(50, 5 + bonus, 25), reward);
            Assert.Equal(LevelReward.Zero, storage.GetAndClearRewardOn5Finished(new LevelNumber(9), 2));
        }
    }
}
