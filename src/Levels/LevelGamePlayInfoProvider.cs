/*
 * Turns one level's configuration (LevelInfo) into the gameplay description that
 * GetLevelGamePlayInfo returns: an objective pack with move and time limits, four
 * spawn-probability tables, unit specifications, tutorials and reward and star values. The public
 * entry point first builds the limitation, then adds each objective whose configured count is
 * positive, then builds the probability tables, and last the unit specs. All four tables share
 * FillInProbabiliriesDictionary, which adds colour- and subtype-level entries by scaling nested
 * percentage chances. The enum converters map config subtypes to texture, object and enemy enums;
 * they log an error and return Undefined for any value they do not list. The class keeps no
 * fields, so calls never affect each other.
 */
namespace Assets.Scripts.Levels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Assets.Scripts.Animation.PlayerObjects;
    using Assets.Scripts.GameObjects.BaseGameObjects;
    using Assets.Scripts.GUI;
    using Assets.Scripts.Levels.LevelConfig.GameSpecified;
    using Assets.Scripts.Levels.LevelConfig.GameSpecified.Elementary;
    using Assets.Scripts.Levels.LevelGamePlayConfig.Classes;
    using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
    using Assets.Scripts.Shared;
    using Assets.Scripts.Strategy.Classes.Abilities.Mediator;

    using UnityEngine;

    using System.Collections;

    /// <summary>
    /// T and TU are only passed on to the objective, pack and result types; no method here touches
    /// an instance of either.
    /// </summary>
    public class LevelGamePlayInfoProvider<T, TU> where T : PuzzleGameObject where TU : ActionAreaGameObject
    {
        /// <summary>
        /// Nothing needs setting up, because every method works only on its arguments, the global
        /// GameData options and the static ScoreProvider.
        /// </summary>
        public LevelGamePlayInfoProvider()
        {
        }

        /// <summary>
        /// Maps a collect-match subtype to the background texture that identifies it. Both the
        /// collect-match objective and the collect entries of the probability tables use it, so the
        /// same subtype gets the same texture in both places.
        /// </summary>
        private BackgroundTextureEnum Collect1MatchTypesToBackgroundTextureEnum(Collect1MatchTypes type)
        {
            switch (type)
            {
                case Collect1MatchTypes.Match1:
                {
                    return BackgroundTextureEnum.Colect_11;
                }

                case Collect1MatchTypes.Match2:
                {
                    return BackgroundTextureEnum.Colect_12;
                }

                case Collect1MatchTypes.Match3:
                {
                    return BackgroundTextureEnum.Colect_13;
                }

                case Collect1MatchTypes.Match4:
                {
                    return BackgroundTextureEnum.Colect_14;
                }

                // Collect1MatchTypes.None and any value not listed end up here.
                // AddCollectMatchObjective filters None out before calling, but
                // FillInProbabiliriesDictionary calls this for every key in the config dictionary.
                default:
                {
                    Debug.LogError("Error loading objective for the collect 1 mach subtype " + type);
                    return BackgroundTextureEnum.Undefined;
                }
            }
        }

        /// <summary>
        /// Only the two dropping subtypes have textures. FillInProbabiliriesDictionary uses the
        /// result as part of each dropping identifier.
        /// </summary>
        private BackgroundTextureEnum DroppingTypesToBackgroundTextureEnum(DroppingTypes type)
        {
            switch (type)
            {
                case DroppingTypes.Dropping1:
                {
                    return BackgroundTextureEnum.Dropping_1;
                }

                case DroppingTypes.Dropping2:
                {
                    return BackgroundTextureEnum.Dropping_2;
                }

                default:
                {
                    Debug.LogError("Error loading objective for the Dropping subtype " + type);
                    return BackgroundTextureEnum.Undefined;
                }
            }
        }

        /// <summary>
        /// Turns a config enemy type into the object type used in probability identifiers. It lists
        /// the same fifteen enemies that PlayerRoleEnumToEnemyTypes and AddGetGameUnitSpecsForRoles
        /// list.
        /// </summary>
        private ObjectTypeEnum EnemyTypesToObjectTypeEnum(EnemyTypes type)
        {
            switch (type)
            {
                case EnemyTypes.Skeleton:
                {
                    return ObjectTypeEnum.EnemySkeleton;
                }

                case EnemyTypes.SkeletonSoldier:
                {
                    return ObjectTypeEnum.EnemySkeletonSoldier;
                }

                case EnemyTypes.SkeletonArcher:
                {
                    return ObjectTypeEnum.EnemySkeletonArcher;
                }

                case EnemyTypes.Undead:
                {
                    return ObjectTypeEnum.EnemyUndead;
                }

                case EnemyTypes.UndeadBrute:
                {
                    return ObjectTypeEnum.EnemyUndeadBrute;
                }

                case EnemyTypes.Ghost:
                {
                    return ObjectTypeEnum.EnemyGhost;
                }

                case EnemyTypes.BrigandArcher:
                {
                    return ObjectTypeEnum.EnemyBrigandArcher;
                }

                case EnemyTypes.CaveTroll:
                {
                    return ObjectTypeEnum.EnemyCaveTroll;
                }

                case EnemyTypes.ForestGoblin:
                {
                    return ObjectTypeEnum.EnemyForestGoblin;
                }

                case EnemyTypes.ForestElfArcher:
                {
                    return ObjectTypeEnum.EnemyForestElfArcher;
                }

                case EnemyTypes.RockMonster:
                {
                    return ObjectTypeEnum.EnemyRockMonster;
                }

                case EnemyTypes.DesertOrcArcher:
                {
                    return ObjectTypeEnum.EnemyDesertOrcArcher;
                }

                case EnemyTypes.Ogre:
                {
                    return ObjectTypeEnum.EnemyOgre;
                }

                case EnemyTypes.FireDragon:
                {
                    return ObjectTypeEnum.EnemyFireDragon;
                }

                case EnemyTypes.Imp:
                {
                    return ObjectTypeEnum.EnemyImp;
                }

                // An enemy type without a case logs an error and gets ObjectTypeEnum.Undefined.
                // FillInProbabiliriesDictionary would then add an identifier built on Undefined.
                default:
                {
                    Debug.LogError("Error loading objective for the Enemy subtype " + type);
                    return ObjectTypeEnum.Undefined;
                }
            }
        }

        /// <summary>
        /// Maps a player role back to the config enemy type so AddSpecificationForRole can look up
        /// that enemy's proportions in the global specification config.
        /// </summary>
        private EnemyTypes PlayerRoleEnumToEnemyTypes(PlayerRoleEnum type)
        {
            switch (type)
            {
                case PlayerRoleEnum.EnemySkeleton:
                {
                    return EnemyTypes.Skeleton;
                }

                case PlayerRoleEnum.EnemySkeletonArcher:
                {
                    return EnemyTypes.SkeletonArcher;
                }

                case PlayerRoleEnum.EnemyForestGoblin:
                {
                    return EnemyTypes.ForestGoblin;
                }

                case PlayerRoleEnum.EnemyUndead:
                {
                    return EnemyTypes.Undead;
                }

                case PlayerRoleEnum.EnemyUndeadBrute:
                {
                    return EnemyTypes.UndeadBrute;
                }

                case PlayerRoleEnum.EnemyBrigandArcher:
                {
                    return EnemyTypes.BrigandArcher;
                }

                case PlayerRoleEnum.EnemyGhost:
                {
                    return EnemyTypes.Ghost;
                }

                case PlayerRoleEnum.EnemyImp:
                {
                    return EnemyTypes.Imp;
                }

                case PlayerRoleEnum.EnemySkeletonSoldier:
                {
                    return EnemyTypes.SkeletonSoldier;
                }

                case PlayerRoleEnum.EnemyCaveTroll:
                {
                    return EnemyTypes.CaveTroll;
                }

                case PlayerRoleEnum.EnemyDesertOrcArcher:
                {
                    return EnemyTypes.DesertOrcArcher;
                }

                case PlayerRoleEnum.EnemyForestElfArcher:
                {
                    return EnemyTypes.ForestElfArcher;
                }

                case PlayerRoleEnum.EnemyOgre:
                {
                    return EnemyTypes.Ogre;
                }

                case PlayerRoleEnum.EnemyRockMonster:
                {
                    return EnemyTypes.RockMonster;
                }

                case PlayerRoleEnum.EnemyFireDragon:
                {
                    return EnemyTypes.FireDragon;
                }

                // An unlisted role returns EnemyTypes.Undefined after logging.
                // AddSpecificationForRole then checks Undefined against the specification
                // dictionary like any other type.
                default:
                {
                    Debug.LogError("Error getting EnemyTypes for the PlayerRole " + type);
                    return EnemyTypes.Undefined;
                }
            }
        }

        /// <summary>
        /// Adds the collect objective only when Collect1MatchCount is positive. It targets one
        /// specific match type and colour when both are configured, and otherwise any standard
        /// match.
        /// </summary>
        private void AddCollectMatchObjective(LevelObjectivesPack<T, TU> levelObjectivesPack, LevelObjectivesConfig levelObjectivesConfig)
        {
            if (levelObjectivesConfig.Collect1MatchCount > 0)
            {
                // Both the type and the colour must be set for the specific form. If either is
                // missing, the objective falls back to the generic standard-match form and ignores
                // the other setting. Example: count 20, Match2, Red gives the key (Colect_12, Red)
                // with target 20.
                if (levelObjectivesConfig.Collect1MatchType != Collect1MatchTypes.None && levelObjectivesConfig.Collect1MatchColor != ColorEnum.Undefined)
                {
                    var d = new Dictionary<LevelObjectiveIdentifier, int>(1);
                    var identifier = new LevelObjectiveIdentifier(
                        Collect1MatchTypesToBackgroundTextureEnum(levelObjectivesConfig.Collect1MatchType),
                        levelObjectivesConfig.Collect1MatchColor);
                    d[identifier] = levelObjectivesConfig.Collect1MatchCount;
                    // The objective kind CollectMatchByTypeAndColor has to agree with the
                    // texture-and-colour key built above.
                    ISingleLevelObjective<T, TU> levelObjective = new LevelObjective<T, TU>(d, LevelPrimaryObjectiveEnum.CollectMatchByTypeAndColor);
                    levelObjectivesPack.AddObjective(levelObjective);
                }
                else
                {
                    var d = new Dictionary<LevelObjectiveIdentifier, int>(1);
                    // The generic form is keyed by the Standart object type, so the objective is
                    // not tied to a texture or colour.
                    var identifier = new LevelObjectiveIdentifier(ObjectTypeEnum.Standart);
                    d[identifier] = levelObjectivesConfig.Collect1MatchCount;
                    ISingleLevelObjective<T, TU> levelObjective = new LevelObjective<T, TU>(d, LevelPrimaryObjectiveEnum.CollectMatch);
                    levelObjectivesPack.AddObjective(levelObjective);
                }
            }
        }

        /// <summary>
        /// Adds a kill objective when KillEnemies is positive. It is keyed by the Enemy object
        /// group instead of a single enemy type.
        /// </summary>
        private void AddKillEnemiesObjective(LevelObjectivesPack<T, TU> levelObjectivesPack, LevelObjectivesConfig levelObjectivesConfig)
        {
            if (levelObjectivesConfig.KillEnemies > 0)
            {
                var d = new Dictionary<LevelObjectiveIdentifier, int>(1);
                var identifier = new LevelObjectiveIdentifier(ObjectGroupEnum.Enemy);
                d[identifier] = levelObjectivesConfig.KillEnemies;
                ISingleLevelObjective<T, TU> levelObjective = new LevelObjective<T, TU>(d, LevelPrimaryObjectiveEnum.KillEnemies);
                levelObjectivesPack.AddObjective(levelObjective);
            }
        }

        /// <summary>
        /// The score target is keyed by the Score objective enum itself, and the objective kind is
        /// read back from that identifier instead of being passed as a literal.
        /// </summary>
        private void AddScoreObjective(LevelObjectivesPack<T, TU> levelObjectivesPack, LevelObjectivesConfig levelObjectivesConfig)
        {
            if (levelObjectivesConfig.Score > 0)
            {
                var d = new Dictionary<LevelObjectiveIdentifier, int>(1);
                var identifier = new LevelObjectiveIdentifier(LevelPrimaryObjectiveEnum.Score);
                d[identifier] = levelObjectivesConfig.Score;
                ISingleLevelObjective<T, TU> levelObjective = new LevelObjective<T, TU>(d, identifier.PrimaryObjectiveType);
                levelObjectivesPack.AddObjective(levelObjective);
            }
        }

        /// <summary>
        /// Counts iced humanoids through the HumanoidIce object type under the FreeFromCapture
        /// objective kind. It is added only when IcedHumanoidsCount is positive.
        /// </summary>
        private void AddIcedHumanoidsObjective(LevelObjectivesPack<T, TU> levelObjectivesPack, LevelObjectivesConfig levelObjectivesConfig)
        {
            if (levelObjectivesConfig.IcedHumanoidsCount > 0)
            {
                var d = new Dictionary<LevelObjectiveIdentifier, int>(1);
                var identifier = new LevelObjectiveIdentifier(ObjectTypeEnum.HumanoidIce);
                d[identifier] = levelObjectivesConfig.IcedHumanoidsCount;
                ISingleLevelObjective<T, TU> levelObjective = new LevelObjective<T, TU>(d, LevelPrimaryObjectiveEnum.FreeFromCapture);
                levelObjectivesPack.AddObjective(levelObjective);
            }
        }

        /// <summary>
        /// The dropping target is keyed by the Dropping object type regardless of subtype, so both
        /// dropping subtypes count toward it.
        /// </summary>
        private void AddDroppingObjective(LevelObjectivesPack<T, TU> levelObjectivesPack, LevelObjectivesConfig levelObjectivesConfig)
        {
            if (levelObjectivesConfig.DroppingCount > 0)
            {
                var d = new Dictionary<LevelObjectiveIdentifier, int>(1);
                var identifier = new LevelObjectiveIdentifier(ObjectTypeEnum.Dropping);
                d[identifier] = levelObjectivesConfig.DroppingCount;
                ISingleLevelObjective<T, TU> levelObjective = new LevelObjective<T, TU>(d, LevelPrimaryObjectiveEnum.Dropping);
                levelObjectivesPack.AddObjective(levelObjective);
            }
        }

        /// <summary>
        /// The rune-door count is tracked through the DestroyableWall object type under the
        /// OpenRunicDoors objective kind.
        /// </summary>
        private void AddOpenRunicDoorsObjective(LevelObjectivesPack<T, TU> levelObjectivesPack, LevelObjectivesConfig levelObjectivesConfig)
        {
            if (levelObjectivesConfig.RuneDoorCount > 0)
            {
                var d = new Dictionary<LevelObjectiveIdentifier, int>(1);
                var identifier = new LevelObjectiveIdentifier(ObjectTypeEnum.DestroyableWall);
                d[identifier] = levelObjectivesConfig.RuneDoorCount;
                ISingleLevelObjective<T, TU> levelObjective = new LevelObjective<T, TU>(d, LevelPrimaryObjectiveEnum.OpenRunicDoors);
                levelObjectivesPack.AddObjective(levelObjective);
            }
        }

        /// <summary>
        /// The digging target is DiggingRowsCount, keyed by the DiggableWall object type. It is
        /// added only when positive.
        /// </summary>
        private void AddDiggingObjective(LevelObjectivesPack<T, TU> levelObjectivesPack, LevelObjectivesConfig levelObjectivesConfig)
        {
            if (levelObjectivesConfig.DiggingRowsCount > 0)
            {
                var d = new Dictionary<LevelObjectiveIdentifier, int>(2);
                var identifier = new LevelObjectiveIdentifier(ObjectTypeEnum.DiggableWall);
                d[identifier] = levelObjectivesConfig.DiggingRowsCount;
                ISingleLevelObjective<T, TU> levelObjective = new LevelObjective<T, TU>(d, LevelPrimaryObjectiveEnum.Digging);
                levelObjectivesPack.AddObjective(levelObjective);
            }
        }

        /// <summary>
        /// Picks the level limit from the Moves and Time flags. With both flags set, both counts
        /// are used. With one set, only its count is used. With neither set, the result is
        /// LevelObjectiveLimitation.Default and the counts are ignored.
        /// </summary>
        private LevelObjectiveLimitation GetAdditionalOnjectiveLimitations(LevelObjectivesConfig levelObjectivesConfig)
        {
            LevelObjectiveLimitation limitations = LevelObjectiveLimitation.Default;
            if (levelObjectivesConfig.Moves && levelObjectivesConfig.Time)
            {
                limitations = new LevelObjectiveLimitation(levelObjectivesConfig.MovesCount, levelObjectivesConfig.TimeCount);
            }
            else if (levelObjectivesConfig.Moves)
            {
                limitations = new LevelObjectiveLimitation(levelObjectivesConfig.MovesCount);
            }
            else if (levelObjectivesConfig.Time)
            {
                limitations = new LevelObjectiveLimitation(levelObjectivesConfig.TimeCount);
            }

            return limitations;
        }

        /// <summary>
        /// Builds the normal refill table. It holds category entries for runes, enemies, specials
        /// and obstacles, followed by per-subtype entries whose inclusion depends on the category
        /// chances.
        /// </summary>
        private ProbabilitiesDictionary GetProbabilitiesDictionary(LevelElementsConfig conf)
        {
            var probabilitiesDictionary = new Dictionary<ObjectTypeIdentifier, Probability>();
            probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.AnyRune), new Probability(conf.RunesDropChance));
            // Under the global UseSelectiveDataProvider option, the enemy entry gets 0 and 1 as
            // its last two arguments instead of the level's MinEnemyHeadsCount and
            // MaxEnemyHeadsCount.
            if (GameData.Instance.GlobalLevelOptions.UseSelectiveDataProvider)
            {
                probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.AnyEnemy), new Probability(conf.EnemyDropChance, 0, 1));
            }
            else
            {
                probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.AnyEnemy), new Probability(conf.EnemyDropChance, conf.MinEnemyHeadsCount, conf.MaxEnemyHeadsCount));
            }

            probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.AnySpecial), new Probability(conf.SpecialDropChance, conf.SpecialMin, conf.SpecialMax));
            // Refills give obstacles zero chance. Only the initial-filling table gives them a
            // configured chance.
            probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Obstacle), Probability.Zero);
            // The same category chances are passed on so that rune, special and enemy subtypes are
            // added only for categories above 0.001.
            this.FillInProbabiliriesDictionary(
                probabilitiesDictionary,
                conf,
                conf.RunesDropChance,
                conf.SpecialDropChance,
                conf.EnemyDropChance);
            return new ProbabilitiesDictionary(probabilitiesDictionary);
        }

        /// <summary>
        /// Builds the table used for the first fill of the grid from the *Initial fields. No
        /// category entry here is given a min/max range, and obstacles get their own configured
        /// chance.
        /// </summary>
        private ProbabilitiesDictionary GetProbabilitiesInitialGridFillingDictionary(LevelElementsConfig conf)
        {
            var probabilitiesDictionary = new Dictionary<ObjectTypeIdentifier, Probability>();
            probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.AnyRune), new Probability(conf.RunesDropChanceInitial));
            probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.AnyEnemy), new Probability(conf.EnemyDropChanceInitial));
            probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.AnySpecial), new Probability(conf.SpecialDropChanceInitial));
            probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Obstacle), new Probability(conf.ObstaclesDropChanceInitial));
            this.FillInProbabiliriesDictionary(
                probabilitiesDictionary,
                conf,
                conf.RunesDropChanceInitial,
                conf.SpecialDropChanceInitial,
                conf.EnemyDropChanceInitial);
            return new ProbabilitiesDictionary(probabilitiesDictionary);
        }

        /// <summary>
        /// Builds the table used in the enemy case (the IfEnemy fields). Enemy heads take the
        /// IfEnemy chance but the same min/max head counts as the normal table, and obstacles again
        /// get zero.
        /// </summary>
        private ProbabilitiesDictionary GetProbabilitiesIfEnemyDictionary(LevelElementsConfig conf)
        {
            var probabilitiesDictionary = new Dictionary<ObjectTypeIdentifier, Probability>();
            probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.AnyRune), new Probability(conf.RunesDropChanceIfEnemy));
            probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.AnyEnemy), new Probability(conf.EnemyHeadsDropChanceIfEnemy, conf.MinEnemyHeadsCount, conf.MaxEnemyHeadsCount));
            probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.AnySpecial), new Probability(conf.SpecialDropChanceIfEnemy, conf.SpecialMin, conf.SpecialMax));
            probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Obstacle), Probability.Zero);
            this.FillInProbabiliriesDictionary(
                probabilitiesDictionary,
                conf,
                conf.RunesDropChanceIfEnemy,
                conf.SpecialDropChanceIfEnemy,
                conf.EnemyHeadsDropChanceIfEnemy);

            return new ProbabilitiesDictionary(probabilitiesDictionary);
        }

        /// <summary>
        /// Builds a table with enemies removed. It rescales the rune and special chances so
        /// together they make 100. Example: runes 60, special 20 gives a total of 80 and a factor
        /// of 1.25, so special is floor(25) = 25 and runes is 75. For runes 70, special 15, special
        /// is floor(17.65) = 17 and runes is 83.
        /// </summary>
        private ProbabilitiesDictionary GetProbabilitiesNoEnemiesDictionary(LevelElementsConfig conf)
        {
            var probabilitiesDictionary = new Dictionary<ObjectTypeIdentifier, Probability>();
            float totalRuneChance = conf.RunesDropChance + conf.SpecialDropChance;
            float totalObstaclesChance = 0;
            float addRuneChance = 0;
            // This factor stays 0 when the total is at or below 0.001, and that selects the fixed
            // 50 special chance below, which makes the split 50/50.
            float eightyToOne = 0;
            if (totalRuneChance <= 0.001f)
            {
                addRuneChance = 50f;
            }
            else
            {
                eightyToOne = 100f / totalRuneChance;
            }

            float resultSpecialChance;
            if (eightyToOne > 0f)
            {
                // Flooring only the special share pushes the fractional remainder onto runes, so
                // the two always add up to exactly 100.
                resultSpecialChance = (float)Math.Floor(conf.SpecialDropChance * eightyToOne);
            }
            else
            {
                resultSpecialChance = addRuneChance;
            }

            totalObstaclesChance += resultSpecialChance;
            float resultRunesChance = 100f - totalObstaclesChance;
            probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.AnyRune), new Probability(resultRunesChance));
            // Enemies get zero here, and 0 is also passed as the enemy chance below, so no enemy
            // subtype entries are added to this table.
            probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.AnyEnemy), Probability.Zero);
            probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.AnySpecial), new Probability(resultSpecialChance, conf.SpecialMin, conf.SpecialMax));
            probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Obstacle), Probability.Zero);
            this.FillInProbabiliriesDictionary(probabilitiesDictionary, conf, resultRunesChance, resultSpecialChance, 0);

            return new ProbabilitiesDictionary(probabilitiesDictionary);
        }

        /// <summary>
        /// Adds the detailed entries beneath the category entries. Each chance is read as a
        /// percentage of its parent: child = parent / 100 × share. Entries at or below 0.001 are
        /// skipped. Because Dictionary.Add throws on a repeated key, each identifier built here
        /// must differ from the others and from the category keys.
        /// </summary>
        private void FillInProbabiliriesDictionary(
            Dictionary<ObjectTypeIdentifier, Probability> probabilitiesDictionary,
            LevelElementsConfig conf,
            float runesDropChance,
            float specialDropChance,
            float enemyDropChance)
        {
            // The five rune colours are copied unscaled from RunesDropChances. The rune category
            // chance only decides whether they are added at all.
            if (runesDropChance > 0.001f)
            {
                probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue), new Probability(conf.RunesDropChances[ColorEnum.Blue]));
                probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneGreen), new Probability(conf.RunesDropChances[ColorEnum.Green]));
                probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneRed), new Probability(conf.RunesDropChances[ColorEnum.Red]));
                probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneYellow), new Probability(conf.RunesDropChances[ColorEnum.Yellow]));
                probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RunePurple), new Probability(conf.RunesDropChances[ColorEnum.Purple]));
            }

            // A single special gate covers both the collect-match and the dropping subtypes.
            if (specialDropChance > 0.001f)
            {
                if (conf.Collect1MatchDropChances.DropChance > 0.001f)
                {
                    // The keys come from a non-generic collection, so foreach casts each one to
                    // Collect1MatchTypes at runtime.
                    ICollection keysCollect1MatchTypes = conf.Collect1MatchDropChances.ChancesOnType.Dictionary.Keys;
                    float collect1ChanceFull = conf.Collect1MatchDropChances.DropChance;
                    foreach (Collect1MatchTypes key in keysCollect1MatchTypes)
                    {
                        // Example: collect DropChance 40 and a type share of 50 give 40 / 100 × 50
                        // = 20. A colour share of 25 then gives 20 / 100 × 25 = 5 below.
                        float chanceCollect1Type = (collect1ChanceFull / 100f) * conf.Collect1MatchDropChances.ChancesOnType[key].DropChance;
                        if (chanceCollect1Type > 0.001f)
                        {
                            ICollection keysCollect1MatchColor = conf.Collect1MatchDropChances.ChancesOnType[key].ChancesOnColors.Dictionary.Keys;
                            foreach (ColorEnum color in keysCollect1MatchColor)
                            {
                                float collect1Chance = (chanceCollect1Type / 100f) * conf.Collect1MatchDropChances.ChancesOnType[key].ChancesOnColors[color];
                                if (collect1Chance > 0.001f)
                                {
                                    // The identifier combines the Standart type, the colour and
                                    // the subtype's texture, matching how the type-and-colour
                                    // collect objective identifies its target.
                                    probabilitiesDictionary.Add(
                                        new ObjectTypeIdentifier(ObjectTypeEnum.Standart, color, this.Collect1MatchTypesToBackgroundTextureEnum(key)),
                                        new Probability(collect1Chance));
                                }
                            }
                        }
                    }
                }

                if (conf.DroppingDropChances.DropChance > 0.001f)
                {
                    ICollection keysDroppingTypes = conf.DroppingDropChances.ChancesOnType.Dictionary.Keys;
                    float droppingChanceFull = conf.DroppingDropChances.DropChance;
                    foreach (DroppingTypes key in keysDroppingTypes)
                    {
                        // Here the per-type value is a plain number rather than an object with
                        // DropChance. Example: dropping chance 30 and a type share of 50 give 15.
                        float droppingChance = (droppingChanceFull / 100f) * conf.DroppingDropChances.ChancesOnType[key];
                        if (droppingChance > 0.001f)
                        {
                            // Dropping1 is paired with Blue and every other dropping key with
                            // Green. The texture then tells the subtypes apart.
                            probabilitiesDictionary.Add(
                                new ObjectTypeIdentifier(ObjectTypeEnum.Dropping, key == DroppingTypes.Dropping1 ? ColorEnum.Blue : ColorEnum.Green, this.DroppingTypesToBackgroundTextureEnum(key)),
                                new Probability(droppingChance));
                        }
                    }
                }
            }

            // Each enemy type's DropChance is not scaled by enemyDropChance. The category value
            // only gates the loop. Example: type chance 30 and colour share 50 give 15.
            if (enemyDropChance > 0.001f)
            {
                ICollection keysEnemyTypes = conf.EnemyDropChances.Dictionary.Keys;
                foreach (EnemyTypes key in keysEnemyTypes)
                {
                    float enemyDropChance2 = conf.EnemyDropChances[key].DropChance;
                    if (enemyDropChance2 > 0.001f)
                    {
                        ICollection keysEnemyColors = conf.EnemyDropChances[key].ChancesOnColors.Dictionary.Keys;
                        foreach (ColorEnum colr in keysEnemyColors)
                        {
                            float enemyChance = (enemyDropChance2 / 100f) * conf.EnemyDropChances[key].ChancesOnColors[colr];
                            if (enemyChance > 0.001f)
                            {
                                // The identifier uses the converted object type and the colour. An
                                // unmapped enemy type would get an Undefined-based key.
                                probabilitiesDictionary.Add(new ObjectTypeIdentifier(this.EnemyTypesToObjectTypeEnum(key), colr), new Probability(enemyChance));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a spec or merges it into an existing one. When the key is already present and
        /// holds a GameUnitSpec, UpdateFrom merges the new values in. When it holds another
        /// IGameUnitSpec implementation, the new value is dropped.
        /// </summary>
        private void AddSpecToDict(Dictionary<GameUnitStruct, IGameUnitSpec> result, GameUnitStruct key, GameUnitSpec value)
        {
            if (!result.ContainsKey(key))
            {
                result.Add(key, value);
            }
            else
            {
                var obj = result[key] as GameUnitSpec;
                if (obj != null)
                {
                    obj.UpdateFrom(value);
                }
            }
        }

        /// <summary>
        /// Adds a spec for an enemy role only when the global config has proportions for that enemy
        /// type. Damage, health and level are level-wide values shared by every enemy role, and
        /// only the proportions differ per type.
        /// </summary>
        private void AddSpecificationForRole(Dictionary<GameUnitStruct, IGameUnitSpec> result, LevelInfo levelInfo, PlayerRoleEnum role)
        {
            var type = this.PlayerRoleEnumToEnemyTypes(role);
            if (levelInfo.GlobalSpecificationsConfig.EnemySpecification.Dictionary.Contains(type))
            {
                var proportions = levelInfo.GlobalSpecificationsConfig.EnemySpecification[type];
                this.AddSpecToDict(
                    result,
                    new GameUnitStruct(role),
                    new GameUnitSpec(levelInfo.LevelOptionsConfig.EnemyDamage, levelInfo.LevelOptionsConfig.EnemyHealth, proportions, levelInfo.LevelOptionsConfig.EnemyLevel));
            }
        }

        /// <summary>
        /// Calls the role helper for the fifteen enemy roles, one after another. A role left out of
        /// this list gets no level-based spec.
        /// </summary>
        private void AddGetGameUnitSpecsForRoles(Dictionary<GameUnitStruct, IGameUnitSpec> result, LevelInfo levelInfo)
        {
            this.AddSpecificationForRole(result, levelInfo, PlayerRoleEnum.EnemySkeleton);
            this.AddSpecificationForRole(result, levelInfo, PlayerRoleEnum.EnemySkeletonArcher);
            this.AddSpecificationForRole(result, levelInfo, PlayerRoleEnum.EnemyForestGoblin);
            this.AddSpecificationForRole(result, levelInfo, PlayerRoleEnum.EnemyUndead);
            this.AddSpecificationForRole(result, levelInfo, PlayerRoleEnum.EnemyUndeadBrute);
            this.AddSpecificationForRole(result, levelInfo, PlayerRoleEnum.EnemyBrigandArcher);
            this.AddSpecificationForRole(result, levelInfo, PlayerRoleEnum.EnemyGhost);
            this.AddSpecificationForRole(result, levelInfo, PlayerRoleEnum.EnemyImp);
            this.AddSpecificationForRole(result, levelInfo, PlayerRoleEnum.EnemySkeletonSoldier);
            this.AddSpecificationForRole(result, levelInfo, PlayerRoleEnum.EnemyCaveTroll);
            this.AddSpecificationForRole(result, levelInfo, PlayerRoleEnum.EnemyDesertOrcArcher);
            this.AddSpecificationForRole(result, levelInfo, PlayerRoleEnum.EnemyForestElfArcher);
            this.AddSpecificationForRole(result, levelInfo, PlayerRoleEnum.EnemyOgre);
            this.AddSpecificationForRole(result, levelInfo, PlayerRoleEnum.EnemyRockMonster);
            this.AddSpecificationForRole(result, levelInfo, PlayerRoleEnum.EnemyFireDragon);
        }

        /// <summary>
        /// Each listed puzzle object gets the same spec: 0 as the first and third arguments and
        /// PuzzleEnemyLives from the level options as the second.
        /// </summary>
        private void AddGetGameUnitSpecsForPuzzles(Dictionary<GameUnitStruct, IGameUnitSpec> result, LevelInfo levelInfo)
        {
            this.AddSpecToDict(
                result,
                new GameUnitStruct(ObjectTypeEnum.LabyrinthMinotaur),
                new GameUnitSpec(0, levelInfo.LevelOptionsConfig.PuzzleEnemyLives, 0));
            this.AddSpecToDict(
                result,
                new GameUnitStruct(ObjectTypeEnum.ChestMimic),
                new GameUnitSpec(0, levelInfo.LevelOptionsConfig.PuzzleEnemyLives, 0));
            this.AddSpecToDict(
                result,
                new GameUnitStruct(ObjectTypeEnum.VineObstacleObject),
                new GameUnitSpec(0, levelInfo.LevelOptionsConfig.PuzzleEnemyLives, 0));
            this.AddSpecToDict(
                result,
                new GameUnitStruct(ObjectTypeEnum.StoneObstacleObject),
                new GameUnitSpec(0, levelInfo.LevelOptionsConfig.PuzzleEnemyLives, 0));
            this.AddSpecToDict(
                result,
                new GameUnitStruct(ObjectTypeEnum.JailObstacleObject),
                new GameUnitSpec(0, levelInfo.LevelOptionsConfig.PuzzleEnemyLives, 0));
            this.AddSpecToDict(
                result,
                new GameUnitStruct(ObjectTypeEnum.PoliceBarrierObstacleObject),
                new GameUnitSpec(0, levelInfo.LevelOptionsConfig.PuzzleEnemyLives, 0));
            this.AddSpecToDict(
                result,
                new GameUnitStruct(ObjectTypeEnum.D_Obstacle_03),
                new GameUnitSpec(0, levelInfo.LevelOptionsConfig.PuzzleEnemyLives, 0));
            this.AddSpecToDict(
                result,
                new GameUnitStruct(ObjectTypeEnum.HamsterWheelObject),
                new GameUnitSpec(0, levelInfo.LevelOptionsConfig.PuzzleEnemyLives, 0));
            this.AddSpecToDict(
                result,
                new GameUnitStruct(ObjectTypeEnum.D_Obstacle_05),
                new GameUnitSpec(0, levelInfo.LevelOptionsConfig.PuzzleEnemyLives, 0));
            this.AddSpecToDict(
                result,
                new GameUnitStruct(ObjectTypeEnum.D_Obstacle_06),
                new GameUnitSpec(0, levelInfo.LevelOptionsConfig.PuzzleEnemyLives, 0));
            this.AddSpecToDict(
                result,
                new GameUnitStruct(ObjectTypeEnum.D_Obstacle_07),
                new GameUnitSpec(0, levelInfo.LevelOptionsConfig.PuzzleEnemyLives, 0));
            this.AddSpecToDict(
                result,
                new GameUnitStruct(ObjectTypeEnum.D_OneBoxToLiveObstacle),
                new GameUnitSpec(0, levelInfo.LevelOptionsConfig.PuzzleEnemyLives, 0));
            this.AddSpecToDict(
                result,
                new GameUnitStruct(ObjectTypeEnum.D_SummonerOgre),
                new GameUnitSpec(0, levelInfo.LevelOptionsConfig.PuzzleEnemyLives, 0));
            this.AddSpecToDict(
                result,
                new GameUnitStruct(ObjectTypeEnum.D_SummonerSpider),
                new GameUnitSpec(0, levelInfo.LevelOptionsConfig.PuzzleEnemyLives, 0));
            this.AddSpecToDict(
                result,
                new GameUnitStruct(ObjectTypeEnum.D_SummonerRockroll),
                new GameUnitSpec(0, levelInfo.LevelOptionsConfig.PuzzleEnemyLives, 0));
        }

        /// <summary>
        /// Order matters. ScoreProvider fills the dictionary first, so the role and puzzle specs
        /// that follow are merged into any existing GameUnitSpec entries through AddSpecToDict
        /// instead of replacing them.
        /// </summary>
        private Dictionary<GameUnitStruct, IGameUnitSpec> GetGameUnitSpecsDictionary(LevelInfo levelInfo)
        {
            var result = new Dictionary<GameUnitStruct, IGameUnitSpec>();
            ScoreProvider.FillDictionaryWithScore(result);
            this.AddGetGameUnitSpecsForRoles(result, levelInfo);
            this.AddGetGameUnitSpecsForPuzzles(result, levelInfo);
            return result;
        }

        /// <summary>
        /// List.AsReadOnly returns a wrapper over the config list, not a copy, so later changes to
        /// that list show through.
        /// </summary>
        private ReadOnlyCollection<UIElementTypeEnum> GetTutorials(LevelInfo levelInfo)
        {
            return levelInfo.LevelObjectivesConfig.Tutorials.AsReadOnly();
        }

        /// <summary>
        /// The single public entry. It reads only the objectives, elements and options sections of
        /// levelInfo plus its global specification config, and returns a new result on each call.
        /// </summary>
        public LevelGamePlayInfo<T, TU> GetLevelGamePlayInfo(LevelInfo levelInfo)
        {
            // The limitation is built first because the objective pack takes it in its
            // constructor.
            LevelObjectiveLimitation limitation = this.GetAdditionalOnjectiveLimitations(levelInfo.LevelObjectivesConfig);
            var levelObjectivesPack = new LevelObjectivesPack<T, TU>(limitation);
            // Objectives are added in this fixed order, and each helper skips itself when its
            // configured count is not positive.
            this.AddCollectMatchObjective(levelObjectivesPack, levelInfo.LevelObjectivesConfig);
            this.AddKillEnemiesObjective(levelObjectivesPack, levelInfo.LevelObjectivesConfig);
            this.AddDroppingObjective(levelObjectivesPack, levelInfo.LevelObjectivesConfig);
            this.AddOpenRunicDoorsObjective(levelObjectivesPack, levelInfo.LevelObjectivesConfig);
            this.AddIcedHumanoidsObjective(levelObjectivesPack, levelInfo.LevelObjectivesConfig);
            this.AddDiggingObjective(levelObjectivesPack, levelInfo.LevelObjectivesConfig);
            this.AddScoreObjective(levelObjectivesPack, levelInfo.LevelObjectivesConfig);
            // All four probability tables are built from the same elements config: normal refill,
            // enemy case, no-enemies case and initial grid filling.
            var probabilitiesDict = this.GetProbabilitiesDictionary(levelInfo.LevelElementsConfig);
            var probabilitiesIfEnemyDict = this.GetProbabilitiesIfEnemyDictionary(levelInfo.LevelElementsConfig);
            var probabilitiesIfNoEnemiesDict = this.GetProbabilitiesNoEnemiesDictionary(levelInfo.LevelElementsConfig);
            var probabilitiesInitialGridFillingDict = this.GetProbabilitiesInitialGridFillingDictionary(levelInfo.LevelElementsConfig);
            var gameUnitSpecs = this.GetGameUnitSpecsDictionary(levelInfo);
            var tutorials = this.GetTutorials(levelInfo);
            // The argument order follows the options constructor: the three star thresholds, then
            // the tables in the order normal, initial filling, enemy case and no-enemies, then
            // specs, tutorials and the experience and money values, interleaved enemy then task,
            // soft then hard, then MaxEnemiesPerLevel and the first-pass money.
            var result = new LevelGamePlayInfo<T, TU>(
                levelObjectivesPack,
                new LevelGamePlayInfoExternalOptions(
                    levelInfo.LevelOptionsConfig.Score1Star,
                    levelInfo.LevelOptionsConfig.Score2Stars,
                    levelInfo.LevelOptionsConfig.Score3Stars,
                    probabilitiesDict,
                    probabilitiesInitialGridFillingDict,
                    probabilitiesIfEnemyDict,
                    probabilitiesIfNoEnemiesDict,
                    gameUnitSpecs,
                    tutorials,
                    levelInfo.LevelOptionsConfig.AverageEnemyExp,
                    levelInfo.LevelOptionsConfig.AverageTaskExp,
                    levelInfo.LevelOptionsConfig.AverageEnemyMoneySoft,
                    levelInfo.LevelOptionsConfig.AverageTaskMoneySoft,
                    levelInfo.LevelOptionsConfig.AverageEnemyMoneyHard,
                    levelInfo.LevelOptionsConfig.AverageTaskMoneyHard,
                    levelInfo.LevelElementsConfig.MaxEnemiesPerLevel,
                    levelInfo.LevelOptionsConfig.FirstPassMoneySoft,
                    levelInfo.LevelOptionsConfig.FirstPassMoneyHard));

            return result;
        }
    }
}
