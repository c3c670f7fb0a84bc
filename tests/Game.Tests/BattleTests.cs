/*
 * Battle tests on fixed boards. Play writes 25 Element entries into level 2's grid, optionally
 * edits the level text through string replacements, and starts it in level 1's place. The tests
 * then drive the board with player commands (drag, wait, frames, show, click) and read the hero
 * and enemy from ObjectsStorage, the background from the scene, or the printed state. The formula
 * tests skip the board and feed Formulas a minimal Fighter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using Assets.Scripts.AppEngine.Infrascructure.User;
using Assets.Scripts.Animation.BackGround;
using Assets.Scripts.Animation.BackGround.Relief;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Configuration;
using Assets.Scripts.Game;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Levels;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;
using Assets.Scripts.Strategy.Interfaces.Abilities;

using UnityEngine;

using Player;

using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The battle beside the board on level 2 (kill two skeletons; hero damage 14, armour 4; enemy
    /// health 40, damage 5), played in level 1's place on a fixed board: top row (y=4) first, colours
    /// of runes, "E" and a colour for a skeleton's head.
    /// </summary>
    public class BattleTests
    {
        /// <summary>
        /// A board with no enemy pieces. The first string is row y=4 and the last is y=0; each
        /// string holds x=0 to 4.
        /// </summary>
        private static readonly string[] Runes =
        {
            "Yellow Green Blue Red Yellow",
            "Green Yellow Red Blue Green",
            "Blue Red Blue Yellow Red",
            "Yellow Blue Green Green Yellow",
            "Red Red Red Red Green",
        };

        /// <summary>
        /// The same board as Runes with two red skeleton heads: at x=4, y=1 and at x=2, y=0.
        /// </summary>
        private static readonly string[] WithHeads =
        {
            "Yellow Green Blue Red Yellow",
            "Green Yellow Red Blue Green",
            "Blue Red Blue Yellow Red",
            "Yellow Blue Green Green ERed",
            "Red Red ERed Red Green",
        };

        /// <summary>Two red runes and a red head on the bottom row.</summary>
        private const string ChainWithHead = "drag 0,0 1,0 2,0";

        /// <summary>Three blue runes.</summary>
        private const string ChainOfRunes = "drag 0,2 1,1 2,2";

        [Fact]
        public void HeroAppearsAndWalksWhileTheBackgroundScrollsWithNoEnemy()
        {
            var player = Play(Runes);
            // The relief's x is taken before the frames run, so scrolling shows as a change in it.
            var x = Relief().transform.position.x;
            player.Execute("frames 5");
            var show = player.Execute("show");

            Assert.True(Hero().IsAppeared);
            Assert.True(Hero().IsWalking);
            Assert.NotEqual(x, Relief().transform.position.x);
            // The show text puts the hero's state line straight before the background line, and
            // with no enemy there is no Enemy line.
            Assert.Contains(", walking\nBackground Forest: scrolling", show);
            Assert.DoesNotContain("\nEnemy ", show);
        }

        [Fact]
        public void EnemyAppearsWhenTheFirstEnemyPieceDoes()
        {
            // The drop chances are edited so that refilled cells become enemy pieces almost every
            // time, and the fixed seed makes the drop repeatable.
            var player = Play(Runes, level => level.Replace("<RunesDropChance>85<", "<RunesDropChance>1<")
                .Replace("<EnemyDropChance>15<", "<EnemyDropChance>100<"));
            UnityEngine.Random.InitState(1);

            // This removes three red runes on the bottom row, so new pieces fall in.
            player.Execute("drag 0,0 1,0 2,0");
            player.Execute("wait 3");
            var show = player.Execute("show");

            // Rows 0 to 4 of the printed board are joined so the whole board can be searched for a
            // skeleton.
            Assert.Contains("EnemySkeleton", string.Join(" ", Enumerable.Range(0, 5).SelectMany(y => TestPlayer.Row(show, y))));
            Assert.Contains("\nEnemy EnemySkeleton: health 40/40\nBackground Forest: still", show);
            Assert.False(Hero().IsWalking);
        }

        [Fact]
        public void ChainThroughEnemyPiecesMakesTheHeroAttackAndTheEnemyLoseTheBalancedDamage()
        {
            var player = Play(WithHeads);
            var attacked = false;

            player.Execute(ChainWithHead);
            // IsAttack is only true while the attack plays, so it is sampled every frame. 90
            // frames are 3 s at the stub's 1/30 s frame.
            for (var i = 0; i < 90; i++)
            {
                player.Frames(1);
                attacked |= Hero().IsAttack;
            }

            Assert.True(attacked);
            // The chain holds three pieces, so the expected health is 40 less the rounded 14 ×
            // KPieces³.
            Assert.Equal(40 - Mathf.RoundToInt(Hero().Damage * Mathf.Pow(Coefficients.KPieces, 3)), Enemy().CurrentHealth);
            // The red head at x=2 on row 0 must have left the board with the chain.
            Assert.DoesNotContain("EnemySkeleton/Red", TestPlayer.Row(player.Execute("show"), 0));
        }

        [Fact]
        public void KilledEnemyExplodesCountsTowardsTheObjectiveAndTheHeroWalksOn()
        {
            // With health 10, the test expects one chain through the head to kill the enemy.
            var player = Play(WithHeads, level => level.Replace("<EnemyHealth>40<", "<EnemyHealth>10<"));
            // Each disappearing effect is matched by its prefab's file name plus "(Clone)", the
            // name given to an instantiated copy.
            var explosions = Helper.GetEnemyDisappearingEffects()
                .Select(t => Path.GetFileName(Strings.UriResourceDictionaryMainObjects[t]) + "(Clone)").ToList();
            var exploded = false;

            player.Execute(ChainWithHead);
            // 300 frames give 10 s of game time for the explosion to appear.
            for (var i = 0; i < 300; i++)
            {
                player.Frames(1);
                exploded |= Engine.ActiveObjects.Any(g => explosions.Contains(g.name));
            }

            Assert.True(exploded);
            Assert.Empty(ObjectsStorage<PuzzleGameObject>.Instance.GetEnemyRoleObjects());
            Assert.Equal(1, CellSuperVisor.Instance.Scorer.Aggregator.KilledEnemies);
            Assert.True(Hero().IsWalking);
        }

        [Fact]
        public void LevelWonWithTwoKillsPaysTheCoinsOfBoth()
        {
            // a head on the top row; red runes and red heads drop, a new enemy after a move; no task money, no moves kept
            var player = Play(new[] { "Red ERed Red Green Yellow" }.Concat(Runes.Skip(1)).ToArray(), level => level
                .Replace("<EnemyHealth>40<", "<EnemyHealth>10<").Replace("<MovesCount>20<", "<MovesCount>3<")
                .Replace("<AverageEnemyMoneySoft>5<", "<AverageEnemyMoneySoft>100<").Replace("<AverageTaskMoneySoft>20<", "<AverageTaskMoneySoft>0<")
                .Replace("<RunesDropChance>85<", "<RunesDropChance>1<").Replace("<EnemyDropChance>15<", "<EnemyDropChance>100<")
                .Replace("<Green>25</Green><Blue>25</Blue><Yellow>25</Yellow>", "<Green>0</Green><Blue>0</Blue><Yellow>0</Yellow>")
                .Replace("<Blue>50</Blue>", "<Blue>0</Blue>"));

            // Each turn chains Red, ERed and Red on the top row (y=4). Three turns use up the 3
            // moves, so the level ends.
            for (var i = 0; i < 3; i++)
            {
                player.Execute("drag 0,4 1,4 2,4");
                player.Execute("wait 8");
            }

            // a kill pays 100 x KRewMin..KRewMax (0.9..1.1) x KLevels^(0 - hero level 1): 85..104
            var coins = int.Parse(Regex.Match(player.Execute("show"), "PopupGameResultWin: .*LblSoftCurrency \"(\\d+)\"").Groups[1].Value);
            // Allows two kills, each within the per-kill range worked out above.
            Assert.InRange(coins, 2 * 85, 2 * 105);
        }

        [Fact]
        public void ChainWithoutEnemyPiecesLetsTheEnemyHitTheHero()
        {
            var player = Play(WithHeads);

            player.Execute(ChainOfRunes);
            player.Execute("wait 3");

            // The enemy's damage of 5 less the hero's armour of 4.
            Assert.Equal(Hero().BaseHealth - 1, Hero().CurrentHealth);
            // The chain held no enemy piece, so the enemy keeps its full 40.
            Assert.Equal(40, Enemy().CurrentHealth);
        }

        [Fact]
        public void HeroAtZeroHealthReachesTheLevelsHealthLimit()
        {
            // An enemy damage of 500 takes the hero to 0 in one hit.
            var player = Play(WithHeads, level => level.Replace("<EnemyDamage>5<", "<EnemyDamage>500<"));
            // The events are collected from here on and checked after the hit.
            var events = TestPlayer.Events();

            player.Execute(ChainOfRunes);
            player.Execute("wait 3");

            Assert.Equal(0, Hero().CurrentHealth);
            Assert.Contains(EventMessages.EventLevelObjectivesAtRestriction + " " + LevelFailTypeEnum.EndedHealth, events);
        }

        [Fact]
        public void HealthContinueBoughtWithCoinsGivesTheHeroHealthBack()
        {
            var player = Play(WithHeads, level => level.Replace("<EnemyDamage>5<", "<EnemyDamage>500<"));
            // Coins are given so that the health continue can be bought from the popup.
            UserProfileManager.Instance.ModifySoftCurrencyValue(500);
            player.Execute(ChainOfRunes);
            player.Execute("wait 3");
            Assert.Contains("UI PopupOutOfConstraint: LblTitle \"Health!\"", player.Execute("show"));

            player.Execute("click BtnBuy");
            player.Execute("wait 2");

            // The test expects the purchase to leave 350 coins.
            Assert.Equal(350, UserProfileManager.Instance.CurrencySoft.TotalValue);
            Assert.True(Hero().CurrentHealth > 0);
        }

        [Fact]
        public void EnemyDamageAboveTheArmourHitsByTheDifference()
        {
            TestPlayer.Start();

            // Damage 10 against armour 4 is above it, so the hit is 10 − 4 = 6.
            Assert.Equal(6f, Formulas.GetBalancedEnemyDamaged(new Fighter(0, 4), new Fighter(10, 0)));
        }

        [Fact]
        public void EnemyDamageNotAboveTheArmourHitsByKDmgMinOfIt()
        {
            TestPlayer.Start();

            // Damage 3 and damage 4 are not above armour 4, so each hits for its value times
            // KDmgMin.
            Assert.Equal(3 * Coefficients.KDmgMin, Formulas.GetBalancedEnemyDamaged(new Fighter(0, 4), new Fighter(3, 0)));
            Assert.Equal(4 * Coefficients.KDmgMin, Formulas.GetBalancedEnemyDamaged(new Fighter(0, 4), new Fighter(4, 0)));
            // Against armour 3, damage 4 is above it and hits for 1. The test requires that to
            // exceed 4 × KDmgMin, so KDmgMin must be below 0.25.
            Assert.True(Formulas.GetBalancedEnemyDamaged(new Fighter(0, 4), new Fighter(4, 0)) < Formulas.GetBalancedEnemyDamaged(new Fighter(0, 3), new Fighter(4, 0)));
        }

        [Fact]
        public void HeroDamageGrowsByKPiecesForEachPieceAndKPowerupsForEachComboPowerUp()
        {
            TestPlayer.Start();
            // Three pieces with no power-ups, against four pieces with the two counts the test
            // treats as combo power-ups.
            var plain = new FilteringSet(new PowerUpsInTrack(0, 0, 0), 3, new List<Guid>());
            var combos = new FilteringSet(new PowerUpsInTrack(1, 0, 1), 4, new List<Guid>());

            // The values are compared to 3 decimal places. Four pieces and two combos give 14 ×
            // KPieces⁴ × KPowerups².
            Assert.Equal(14 * Math.Pow(Coefficients.KPieces, 3), Formulas.GetBalancedHeroDamaged(plain, new Fighter(14, 0)), 3);
            Assert.Equal(14 * Math.Pow(Coefficients.KPieces, 4) * Math.Pow(Coefficients.KPowerups, 2),
                Formulas.GetBalancedHeroDamaged(combos, new Fighter(14, 0)), 3);
        }

        /// <summary>Level 2 (changed as given) in level 1's place with this board, started, the hero come.</summary>
        private static PlayerHost Play(string[] board, Func<string, string> change = null)
        {
            var player = TestPlayer.Start();
            // Cell i sits in string i / 5 at word i % 5 and becomes X = i % 5, Y = 4 − i / 5. For
            // example, i = 7 gives X = 2, Y = 3. "ERed" becomes ExternalType="EnemySkeleton"
            // Color="Red", and any other word becomes "Rune" plus its colour.
            var elements = Enumerable.Range(0, 25).Select(i =>
            {
                var cell = board[i / 5].Split(' ')[i % 5];
                return string.Format("<Element X=\"{0}\" Y=\"{1}\" ExternalType=\"{2}\" />", i % 5, 4 - i / 5,
                    cell.StartsWith("E") ? "EnemySkeleton\" Color=\"" + cell.Substring(1) : "Rune" + cell);
            });
            // The elements go in just before the grid's closing tag of level 2's file.
            var level = File.ReadAllText(Path.Combine(Resources.RootPath, "Levels", "Level_002.EQLevel"))
                .Replace("</ElementGrid>", string.Concat(elements) + "</ElementGrid>");
            // The edits run on the text that already holds the board, and the edited level is then
            // started as level one.
            player.StartAsLevelOne(change == null ? level : change(level));
            return player;
        }

        private static ActionAreaGameObject Hero()
        {
            // Single throws unless there is exactly one hero, so a missing or extra one fails the
            // test.
            return ObjectsStorage<PuzzleGameObject>.Instance.GetMainRoleObjects().Single();
        }

        private static ActionAreaGameObject Enemy()
        {
            return ObjectsStorage<PuzzleGameObject>.Instance.GetEnemyRoleObjects().Single();
        }

        private static BaseReliefObject Relief()
        {
            // The relief is looked for only under the background scroller.
            return UnityEngine.Object.FindObjectOfType<BackGroundScroller>().GetComponentInChildren<BaseReliefObject>();
        }

        /// <summary>A fighter with only a damage and an armour, for the formulas.</summary>
        private class Fighter : IAbilities, IAbilityAttackable, IAbilityArmorable
        {
            public Fighter(int damage, int armor)
            {
                Damage = damage;
                Armor = armor;
            }

            public int Damage { get; private set; }

            public int Armor { get; private set; }

            public IAbilityAttackable AbilityAttackable { get { return this; } }

            /// <summary>
            /// Only damage and armour are given. Health and equipment are null, since the formulas
            /// under test are expected not to read them.
            /// </summary>
            public IAbilityHealthable AbilityHealthable { get { return null; } }

            public IAbilitiEquipmentable AbilitiEquipmentable { get { return null; } }

            public IAbilityArmorable AbilityArmorable { get { return this; } }

            public PlayerRoleEnum PlayerRole { get { return PlayerRoleEnum.Undefined; } }

            public GameAreaEnum GameArea { get { return GameAreaEnum.ActionArea; } }

            public Guid ID { get { return Guid.Empty; } }

            /// <summary>
            /// Attacking does nothing; a Fighter only carries numbers for the formulas.
            /// </summary>
            public void Attack(AttackTypeEnum attackType)
            {
            }
        }
    }
}
