/*
 * Checks profile, hero and gear rules, and that their data outlives a restart. Each test starts a
 * fresh game and changes state through the managers and repositories. Most tests then call
 * TestPlayer.Start(TestPlayer.DataFolder) to start again on the saved data before asserting.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;

using Assets.Scripts.AppEngine.Infrascructure.Balance;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.AppEngine.Infrascructure.User;
using Assets.Scripts.GUI.Commands;
using Assets.Scripts.AppEngine.Helpers;
using Assets.Scripts.Shared;

using UnityEngine;

using Xunit;

namespace Game.Tests
{
    public class PlayerDataTests
    {
        /// <summary>
        /// Fixed gear IDs, looked up in RepositoryGearPlayer and in the current hero's gear set.
        /// </summary>
        private static readonly Guid PrimitiveSword = new Guid("32bb40d7-e865-55ee-95e8-06efa2fc0ac7");
        private static readonly Guid BatteredHelmet = new Guid("4c8b53a5-6f4a-54cb-a53a-d92da7a99b46");
        private static readonly Guid PrimitiveRifle = new Guid("bb7ac723-3a92-5209-8164-d95ffcff735c");

        [Fact]
        public void EnergyRestoresForTheTimeTheGameWasClosedAndTheTimerCountsDown()
        {
            TestPlayer.Start();
            var profile = UserProfileManager.Instance;
            profile.ModifyEnergy(-3);
            // The close time is set 31 minutes back, written in the invariant format and saved so
            // the restart can read it.
            PlayerPrefs.SetString("energy_time", DateTime.Now.AddMinutes(-31).ToString(NumberFormatInfo.InvariantInfo));
            PlayerPrefs.Save();

            // Two frames let the restored energy and the timer update before the assertions run.
            TestPlayer.Start(TestPlayer.DataFolder).Frames(2);

            Assert.Equal(4, UserProfileManager.Instance.Energy.TotalValue);
            // The timer text must read "+1 in" followed by 14 or 15 minutes and two digits of
            // seconds.
            Assert.Matches(@"^\+1 in 1[45]:\d\d$", EnergyRestoreTimer.Instance.ToString());
        }

        [Fact]
        public void CoinsAndGoldAreKeptAcrossARestart()
        {
            TestPlayer.Start();
            var soft = UserProfileManager.Instance.CurrencySoft.TotalValue;
            var hard = UserProfileManager.Instance.CurrencyHard.TotalValue;
            UserProfileManager.Instance.ModifySoftCurrencyValue(150);
            // A gain and a loss make a net +100, so the restart must keep the running total and
            // not only the last change.
            UserProfileManager.Instance.ModifySoftCurrencyValue(-50);
            UserProfileManager.Instance.ModifyHardCurrencyValue(3);

            TestPlayer.Start(TestPlayer.DataFolder);

            Assert.Equal(soft + 100, UserProfileManager.Instance.CurrencySoft.TotalValue);
            Assert.Equal(hard + 3, UserProfileManager.Instance.CurrencyHard.TotalValue);
        }

        [Fact]
        public void HeroLevelsUpAtTheTableThresholdAndHisStatsAreTheTablesPlusHisGear()
        {
            TestPlayer.Start();
            var hero = RepositoryHeroes.Instance.CurrentHero;

            // 99 exp must fall short and one more must cross the threshold, which pins the
            // level-up to that exact amount.
            Assert.False(GameBalanceManager.Instance.IncHeroExpAndCheckLevelUp(99, true));
            Assert.True(GameBalanceManager.Instance.IncHeroExpAndCheckLevelUp(1, true));

            Assert.Equal(2, hero.Level);
            var table = GameBalanceManager.Instance.GetHeroDefaultStats(2, hero.Role);
            // Full stats must equal the level-2 table stats for the hero's role plus every worn
            // item's stats, summed with the + operator of the stats type.
            Assert.Equal(hero.GearSet.AsEnumebable().Aggregate(table, (stats, gear) => stats + gear.Stats), hero.FullStats);
        }

        [Fact]
        public void EquipIsRefusedAboveTheHerosLevelOrForAnotherRoleAndKeptAfterRestart()
        {
            TestPlayer.Start();
            var gearPlayer = RepositoryGearPlayer.Instance;
            var gearSet = RepositoryHeroes.Instance.CurrentHero.GearSet;

            gearSet.UpdateGearItem(gearPlayer.GetItemById(BatteredHelmet));
            gearSet.UpdateGearItem(gearPlayer.GetItemById(PrimitiveRifle));
            gearSet.UpdateGearItem(gearPlayer.GetItemById(PrimitiveSword));
            // Syncs the gear repositories before the restart so the restarted game reads the
            // changed gear set.
            HelperDataSync.SyncAllGearableRepositories();

            TestPlayer.Start(TestPlayer.DataFolder);
            var worn = RepositoryHeroes.Instance.CurrentHero.GearSet.AsEnumebable().Select(g => g.ID).ToList();
            Assert.Contains(PrimitiveSword, worn);
            // Of the three equips tried, only the sword stays worn after the restart.
            Assert.DoesNotContain(BatteredHelmet, worn);
            Assert.DoesNotContain(PrimitiveRifle, worn);
            // An equipped item is no longer found in the player's gear repository, so the lookup
            // gives null.
            Assert.Null(RepositoryGearPlayer.Instance.GetItemById(PrimitiveSword));
        }

        [Fact]
        public void SoldGearPaysItsPrice()
        {
            TestPlayer.Start();
            var coins = UserProfileManager.Instance.CurrencySoft.TotalValue;

            // TryExecute must report success, and the helmet's sale adds 75 coins.
            Assert.True(new CommandSellGear(RepositoryGearPlayer.Instance.GetItemById(BatteredHelmet)).TryExecute());

            Assert.Equal(coins + 75, UserProfileManager.Instance.CurrencySoft.TotalValue);
        }

        [Fact]
        public void BrokenCacheFileFallsBackToTheShippedDefaults()
        {
            TestPlayer.Start();
            var count = RepositoryGearGlobal.Instance.GetAll().Count();
            // Overwrites the one cache file named RepositoryGearGlobal* with text that is not
            // valid JSON. Single throws if no file or several files match.
            File.WriteAllText(Directory.GetFiles(TestPlayer.DataFolder, "RepositoryGearGlobal*", SearchOption.AllDirectories).Single(), "{broken");

            TestPlayer.Start(TestPlayer.DataFolder);

            // After the restart, the item count must equal the count read from the intact cache.
            Assert.Equal(count, RepositoryGearGlobal.Instance.GetAll().Count());
        }
    }
}
