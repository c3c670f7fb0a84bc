/*
 * Builds fixed test level configurations and picks one by looking for keywords in a command name.
 * Each private builder follows the same steps: it fills a dictionary of objective targets, wraps
 * it in a single LevelObjective of one primary type, adds that to a LevelObjectivesPack created
 * with a LevelObjectiveLimitation, fetches probability tables from TestProbabilitiesProvider, and
 * passes everything to a new LevelGamePlayInfo. Every call builds new objects, so callers never
 * share a level instance. The public GetLevelGamePlayInfo tests the keywords in a fixed order and
 * returns the first match, or a dropping-by-type level when none matches.
 */
using System.Collections.Generic;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Levels;
using Assets.Scripts.Levels.LevelGamePlayConfig.Classes;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.InternalTests
{
    /// <summary>
    /// Static and generic over the puzzle and action-area object types, so each closed pair such as
    /// &lt;X, Y&gt; gets its own copy of these builders; the constraints only carry the types
    /// through to the objective, pack and level types.
    /// </summary>
    public static class TestObjectivesProvider<T, U>
        where T : PuzzleGameObject
        where U : ActionAreaGameObject
    {
         /// <summary>
         /// Builds a level whose single CollectMatch objective targets 5 gatherable objects, with a
         /// limitation of 20 and the collect-1-match probability tables.
         /// </summary>
         private static ILevelGamePlayInfo<T, U> GetLevelInfoWithCollectMatchObjective()
         {
             // LevelObjective: Collect 5 matched objects;
             var objectiveArgs = new Dictionary<LevelObjectiveIdentifier, int>(2)
             {
                 { new LevelObjectiveIdentifier(ObjectTypeEnum.Gatherable), 5 }
             };

             // The dictionary keys say what counts toward the objective and the values give the
             // target counts, so here the one key (Gatherable) must reach 5; the capacity of 2 in
             // the dictionary constructor only presizes it.
             ISingleLevelObjective<T, U> objective = new LevelObjective<T, U>(objectiveArgs, LevelPrimaryObjectiveEnum.CollectMatch);

             // The pack is built with the limitation value 20, and the objective is added to it
             // after construction; a pack with no added objective would reach the level empty.
             var limitation = new LevelObjectiveLimitation(20);
             var pack = new LevelObjectivesPack<T, U>(limitation);
             pack.AddObjective(objective);
             // The returned collection is read by position: index 0 becomes the blocker table and
             // index 1 the tile table, so it must hold at least two entries or the indexing
             // throws.
             var probabilitiesDictionaries = TestProbabilitiesProvider.GetProbabilitiesCollect1Match();
             var blockerProbabilities = probabilitiesDictionaries[0];
             var tilesProbabilities = probabilitiesDictionaries[1];

             // Arguments go in this order: objectives pack, the three literal values 1, 2 and 3,
             // then the blocker and tile probability tables; every builder in this class passes
             // the same 1, 2, 3.
             var level = new LevelGamePlayInfo<T, U>(pack, 1, 2, 3, blockerProbabilities, tilesProbabilities);

             return level;
        }

        /// <summary>
        /// Builds a CollectMatchByTypeAndColor level where each key pairs a background texture with
        /// a color, so Swamp/BlueDark and Desert/Purple each need a count of 1.
        /// </summary>
        private static ILevelGamePlayInfo<T, U> GetLevelInfoWithCollectMatchByTypeObjective()
        {
            // LevelObjective: Collect matched objects by type and color;
            var objectiveArgs = new Dictionary<LevelObjectiveIdentifier, int>(2)
            {
                { new LevelObjectiveIdentifier(BackgroundTextureEnum.Swamp, ColorEnum.BlueDark), 1 },
                { new LevelObjectiveIdentifier(BackgroundTextureEnum.Desert, ColorEnum.Purple), 1 }
            };

            ISingleLevelObjective<T, U> objective = new LevelObjective<T, U>(objectiveArgs, LevelPrimaryObjectiveEnum.CollectMatchByTypeAndColor);

            var limitation = new LevelObjectiveLimitation(20);
            var pack = new LevelObjectivesPack<T, U>(limitation);
            pack.AddObjective(objective);
            // Only index 0 of the collect-1-match tables is read here; the constructor call below
            // passes null for the tile table.
            var probabilitiesDictionaries = TestProbabilitiesProvider.GetProbabilitiesCollect1Match();
            var blockerProbabilities = probabilitiesDictionaries[0];

            var level = new LevelGamePlayInfo<T, U>(pack, 1, 2, 3, blockerProbabilities, null);

            return level;
        }

        /// <summary>
        /// Builds a KillEnemies level that needs 2 objects of the Enemy group, with a limitation of
        /// 30 and the kill-enemies probability tables.
        /// </summary>
        private static ILevelGamePlayInfo<T, U> GetLevelInfoWithKillEnemiesObjective()
        {
            // LevelObjective: Kill 2 enemies;
            var objectiveArgs = new Dictionary<LevelObjectiveIdentifier, int>(2)
            {
                { new LevelObjectiveIdentifier(ObjectGroupEnum.Enemy), 2 }
            };

            ISingleLevelObjective<T, U> objective = new LevelObjective<T, U>(objectiveArgs, LevelPrimaryObjectiveEnum.KillEnemies);

            var limitation = new LevelObjectiveLimitation(30);
            var pack = new LevelObjectivesPack<T, U>(limitation);
            pack.AddObjective(objective);
            var probabilitiesDictionaries = TestProbabilitiesProvider.GetProbabilitiesKillEnemies();
            var blockerProbabilities = probabilitiesDictionaries[0];
            var tilesProbabilities = probabilitiesDictionaries[1];

            var level = new LevelGamePlayInfo<T, U>(pack, 1, 2, 3, blockerProbabilities, tilesProbabilities);

            return level;
        }

        /// <summary>
        /// Builds a FillPocketsByTypes level whose keys are bare colors, each with a target of 500,
        /// so BlueDark and Purple both have to reach 500.
        /// </summary>
        private static ILevelGamePlayInfo<T, U> GetLevelInfoWithFillPocketByTypeObjective()
        {
            // LevelObjective: Fill pocket with 500 tiles of each of two colors;
            var objectiveArgs = new Dictionary<LevelObjectiveIdentifier, int>(2)
            {
                { new LevelObjectiveIdentifier(ColorEnum.BlueDark), 500 },
                { new LevelObjectiveIdentifier(ColorEnum.Purple), 500 },
            };

            ISingleLevelObjective<T, U> objective = new LevelObjective<T, U>(objectiveArgs, LevelPrimaryObjectiveEnum.FillPocketsByTypes);

            var limitation = new LevelObjectiveLimitation(30);
            var pack = new LevelObjectivesPack<T, U>(limitation);
            pack.AddObjective(objective);
            // This provider's result is passed as a whole in the fifth constructor argument, with
            // null in the sixth, instead of being split by index as the two-table builders do.
            var tilesProbabilities = TestProbabilitiesProvider.GetProbabilitiesFillPocket();

            var level = new LevelGamePlayInfo<T, U>(pack, 1, 2, 3,
                tilesProbabilities, null);

            return level;
        }

        /// <summary>
        /// Builds a KillEnemiesByTypes level keyed by a player role instead of an object group: 1
        /// Orc, with a limitation of 30.
        /// </summary>
        private static ILevelGamePlayInfo<T, U> GetLevelInfoWithKillEnemiesByTypesObjective()
        {
            // LevelObjective: Kill 1 orc;
            var objectiveArgs = new Dictionary<LevelObjectiveIdentifier, int>(2)
            {
                { new LevelObjectiveIdentifier(PlayerRoleEnum.Orc), 1 }
            };

            ISingleLevelObjective<T, U> objective = new LevelObjective<T, U>(objectiveArgs, LevelPrimaryObjectiveEnum.KillEnemiesByTypes);

            var limitation = new LevelObjectiveLimitation(30);
            var pack = new LevelObjectivesPack<T, U>(limitation);
            pack.AddObjective(objective);
            // The probabilities result goes straight into the fifth constructor argument, with
            // null in the sixth.
            var probabilitiesDictionary = TestProbabilitiesProvider.GetProbabilitiesKillEnemiesByTypes();

            var level = new LevelGamePlayInfo<T, U>(pack, 1, 2, 3, probabilitiesDictionary, null);

            return level;
        }

        /// <summary>
        /// Builds a DroppingByTypes level whose two keys share the Wind texture but differ in color
        /// (Purple and Green), each needing 2.
        /// </summary>
        private static ILevelGamePlayInfo<T, U> GetLevelInfoWithDroppingByTypeObjective()
        {
            // LevelObjective: Drop tiles of two colors, 2 of each;
            var objectiveArgs = new Dictionary<LevelObjectiveIdentifier, int>(2)
            {
                { new LevelObjectiveIdentifier(BackgroundTextureEnum.Wind, ColorEnum.Purple), 2 },
                { new LevelObjectiveIdentifier(BackgroundTextureEnum.Wind, ColorEnum.Green), 2 }
            };

            ISingleLevelObjective<T, U> objective = new LevelObjective<T, U>(objectiveArgs, LevelPrimaryObjectiveEnum.DroppingByTypes);

            var limitation = new LevelObjectiveLimitation(20);
            var pack = new LevelObjectivesPack<T, U>(limitation);
            pack.AddObjective(objective);
            var probabilitiesDictionaries = TestProbabilitiesProvider.GetProbabilitiesDropping();
            var blockerProbabilities = probabilitiesDictionaries[0];
            var tilesProbabilities = probabilitiesDictionaries[1];

            var level = new LevelGamePlayInfo<T, U>(pack, 1, 2, 3, blockerProbabilities, tilesProbabilities);

            return level;
        }

        /// <summary>
        /// Has the same objective as the kill-enemies builder (2 objects of the Enemy group,
        /// limitation 30); only the probability tables differ, because they come from the slime
        /// provider.
        /// </summary>
        private static ILevelGamePlayInfo<T, U> GetLevelInfoWithSlimeObjective()
        {
            // LevelObjective: Kill 2 enemies;
            var objectiveArgs = new Dictionary<LevelObjectiveIdentifier, int>(2)
            {
                { new LevelObjectiveIdentifier(ObjectGroupEnum.Enemy), 2 }
            };

            ISingleLevelObjective<T, U> objective = new LevelObjective<T, U>(objectiveArgs, LevelPrimaryObjectiveEnum.KillEnemies);

            var limitation = new LevelObjectiveLimitation(30);
            var pack = new LevelObjectivesPack<T, U>(limitation);
            pack.AddObjective(objective);
            var probabilitiesDictionaries = TestProbabilitiesProvider.GetProbabilitiesSlimes();
            var blockerProbabilities = probabilitiesDictionaries[0];
            var tilesProbabilities = probabilitiesDictionaries[1];

            var level = new LevelGamePlayInfo<T, U>(pack, 1, 2, 3, blockerProbabilities, tilesProbabilities);

            return level;
        }

        /// <summary>
        /// Builds a Dropping level that needs 20 TileMageTower objects, with a limitation of 20,
        /// and reuses the same probability tables as the dropping-by-type builder.
        /// </summary>
        private static ILevelGamePlayInfo<T, U> GetLevelInfoWithDroppingObjective()
        {
            var objectiveArgs = new Dictionary<LevelObjectiveIdentifier, int>(2)
            {
                { new LevelObjectiveIdentifier(ObjectTypeEnum.TileMageTower), 20 }
            };

            ISingleLevelObjective<T, U> objective = new LevelObjective<T, U>(objectiveArgs, LevelPrimaryObjectiveEnum.Dropping);

            var limitation = new LevelObjectiveLimitation(20);
            var pack = new LevelObjectivesPack<T, U>(limitation);
            pack.AddObjective(objective);
            var probabilitiesDictionaries = TestProbabilitiesProvider.GetProbabilitiesDropping();
            var blockerProbabilities = probabilitiesDictionaries[0];
            var tilesProbabilities = probabilitiesDictionaries[1];

            var level = new LevelGamePlayInfo<T, U>(pack, 1, 2, 3, blockerProbabilities, tilesProbabilities);

            return level;
        }

        /// <summary>
        /// Builds a FreeFromCaptureByTypes level keyed by texture and color (Volcano/Purple and
        /// Forest/Red, 1 each), with the lowest limitation here, 10.
        /// </summary>
        private static ILevelGamePlayInfo<T, U> GetLevelInfoWithIcedHumanoidsByTypeObjective()
        {
            var objectiveArgs = new Dictionary<LevelObjectiveIdentifier, int>(2)
            {
                { new LevelObjectiveIdentifier(BackgroundTextureEnum.Volcano, ColorEnum.Purple), 1 },
                { new LevelObjectiveIdentifier(BackgroundTextureEnum.Forest, ColorEnum.Red), 1 }
            };

            ISingleLevelObjective<T, U> objective = new LevelObjective<T, U>(objectiveArgs,
                LevelPrimaryObjectiveEnum.FreeFromCaptureByTypes);

            var limitation = new LevelObjectiveLimitation(10);
            var pack = new LevelObjectivesPack<T, U>(limitation);
            pack.AddObjective(objective);
            // One probabilities result fills the fifth constructor argument, and null fills the
            // sixth.
            var tilesProbabilities = TestProbabilitiesProvider.GetProbabilitiesIcedHumanoids();

            var level = new LevelGamePlayInfo<T, U>(pack, 1, 2, 3,
                tilesProbabilities, null);

            return level;
        }

        /// <summary>
        /// Builds a FreeFromCapture level that needs 2 HumanoidIced objects with a limitation of
        /// 30; unlike the by-type builder above, it splits its tables by index from
        /// GetProbabilitiesIcedHumanoidsByType.
        /// </summary>
        private static ILevelGamePlayInfo<T, U> GetLevelInfoWithIcedHumanoidsObjective()
        {
            var objectiveArgs = new Dictionary<LevelObjectiveIdentifier, int>(2)
            {
                { new LevelObjectiveIdentifier(ObjectTypeEnum.HumanoidIced), 2 }
            };

            ISingleLevelObjective<T, U> objective = new LevelObjective<T, U>(objectiveArgs,
                LevelPrimaryObjectiveEnum.FreeFromCapture);

            var limitation = new LevelObjectiveLimitation(30);
            var pack = new LevelObjectivesPack<T, U>(limitation);
            pack.AddObjective(objective);
            var probabilitiesDictionaries = TestProbabilitiesProvider.GetProbabilitiesIcedHumanoidsByType();
            var blockerProbabilities = probabilitiesDictionaries[0];
            var tilesProbabilities = probabilitiesDictionaries[1];

            var level = new LevelGamePlayInfo<T, U>(pack, 1, 2, 3,
                blockerProbabilities, tilesProbabilities);

            return level;
        }

        /// <summary>
        /// Builds a FreeFromPrisonByTypes level keyed by texture alone (Volcano and Forest, 1
        /// each), with a limitation of 10 and a single probability table in the fifth argument.
        /// </summary>
        private static ILevelGamePlayInfo<T, U> GetLevelInfoWithFreeFromPrisonByTypeObjective()
        {
            var objectiveArgs = new Dictionary<LevelObjectiveIdentifier, int>(2)
            {
                { new LevelObjectiveIdentifier(BackgroundTextureEnum.Volcano), 1 },
                { new LevelObjectiveIdentifier(BackgroundTextureEnum.Forest), 1 }
            };

            ISingleLevelObjective<T, U> objective = new LevelObjective<T, U>(objectiveArgs, LevelPrimaryObjectiveEnum.FreeFromPrisonByTypes);

            var limitation = new LevelObjectiveLimitation(10);
            var pack = new LevelObjectivesPack<T, U>(limitation);
            pack.AddObjective(objective);
            var tilesProbabilities = TestProbabilitiesProvider.GetProbabilitiesFreeFromPrison();

            var level = new LevelGamePlayInfo<T, U>(pack, 1, 2, 3,
                tilesProbabilities, null);

            return level;
        }

        /// <summary>
        /// Builds an OpenRunicDoors level that needs 1 TileMageDoorGrey object, with a limitation
        /// of 10 and a single probability table in the fifth argument.
        /// </summary>
        private static ILevelGamePlayInfo<T, U> GetLevelInfoWithOpeningDoorObjective()
        {
            var objectiveArgs = new Dictionary<LevelObjectiveIdentifier, int>(2)
            {
                { new LevelObjectiveIdentifier(ObjectTypeEnum.TileMageDoorGrey), 1 }
            };

            ISingleLevelObjective<T, U> objective = new LevelObjective<T, U>(objectiveArgs,
                LevelPrimaryObjectiveEnum.OpenRunicDoors);

            var limitation = new LevelObjectiveLimitation(10);
            var pack = new LevelObjectivesPack<T, U>(limitation);
            pack.AddObjective(objective);
            var tilesProbabilities = TestProbabilitiesProvider.GetProbabilitiesOpeningDoor();

            var level = new LevelGamePlayInfo<T, U>(pack, 1, 2, 3,
                tilesProbabilities, null);

            return level;
        }
        /// <summary>
        /// Builds a Digging level that needs 1 TilesTwoParts_Resource object, with the larger
        /// limitation of 100 and the digging blocker and tile tables.
        /// </summary>
        private static ILevelGamePlayInfo<T, U> GetLevelInfoWithDiggingObjective()
        {
            // LevelObjective: Digging;
            var objectiveArgs = new Dictionary<LevelObjectiveIdentifier, int>(2)
            {
                { new LevelObjectiveIdentifier(ObjectTypeEnum.TilesTwoParts_Resource), 1 }
            };

            ISingleLevelObjective<T, U> objective = new LevelObjective<T, U>(objectiveArgs, LevelPrimaryObjectiveEnum.Digging);

            var limitation = new LevelObjectiveLimitation(100);
            var pack = new LevelObjectivesPack<T, U>(limitation);
            pack.AddObjective(objective);
            var probabilitiesDictionaries = TestProbabilitiesProvider.GetProbabilitiesDigging();
            var blockerProbabilities = probabilitiesDictionaries[0];
            var tilesProbabilities = probabilitiesDictionaries[1];

            var level = new LevelGamePlayInfo<T, U>(pack, 1, 2, 3, blockerProbabilities, tilesProbabilities);

            return level;
        }

        /// <summary>
        /// Builds a Score level with a target of 200 and applies the notification mode that the
        /// caller passes in.
        /// </summary>
        private static ILevelGamePlayInfo<T, U> GetLevelInfoWithScoreObjective(ObjectiveNotificationEnum notification)
        {
            // LevelObjective: Score 200
            var objectiveIdentifier = new LevelObjectiveIdentifier(LevelPrimaryObjectiveEnum.Score);

            var objectiveArgs = new Dictionary<LevelObjectiveIdentifier, int>(2)
            {
                {
                    objectiveIdentifier,
                    200
                }
            };

            // The objective type is read back from the identifier, so the key and the objective's
            // primary type always agree as Score.
            ISingleLevelObjective<T, U> objective = new LevelObjective<T, U>(objectiveArgs, objectiveIdentifier.PrimaryObjectiveType);

            var limitation = new LevelObjectiveLimitation(100);
            var pack = new LevelObjectivesPack<T, U>(limitation);
            pack.AddObjective(objective);
            var probabilitiesDictionaries = TestProbabilitiesProvider.GetProbabilitiesScore();
            var blockerProbabilities = probabilitiesDictionaries[0];
            var tilesProbabilities = probabilitiesDictionaries[1];

            // The notification mode is set on the constructed level after the constructor runs,
            // and the constructor is never given it; the var keeps the concrete LevelGamePlayInfo
            // type that exposes NotificationMode.
            var level = new LevelGamePlayInfo<T, U>(pack, 1, 2, 3, blockerProbabilities, tilesProbabilities);

            // Mode
            level.NotificationMode = notification;
            return level;
        }

        /// <summary>
        /// Builds a CollectMatch level for 3 gatherable objects, with a limitation of 100, the
        /// three-parts breakable-obstacle tables and the notification mode from the caller.
        /// </summary>
        private static ILevelGamePlayInfo<T, U> GetLevelInfoWithThreePartsObjective(ObjectiveNotificationEnum notification)
        {
            // LevelObjective: Collect 3 matched objects;
            var objectiveArgs = new Dictionary<LevelObjectiveIdentifier, int>(2)
            {
                {
                    new LevelObjectiveIdentifier(ObjectTypeEnum.Gatherable),
                    3
                }
            };

            ISingleLevelObjective<T, U> objective = new LevelObjective<T, U>(objectiveArgs, LevelPrimaryObjectiveEnum.CollectMatch);

            var limitation = new LevelObjectiveLimitation(100);
            var pack = new LevelObjectivesPack<T, U>(limitation);
            pack.AddObjective(objective);
            var probabilitiesDictionaries = TestProbabilitiesProvider.GetProbabilitiesThreePartsBreakableObstacles();
            var blockerProbabilities = probabilitiesDictionaries[0];
            var tilesProbabilities = probabilitiesDictionaries[1];

            var level = new LevelGamePlayInfo<T, U>(pack, 1, 2, 3, blockerProbabilities, tilesProbabilities);

            // Mode
            level.NotificationMode = notification;
            return level;
        }

        /// <summary>
        /// Has the same objective, limitation and notification handling as the three-parts builder
        /// above; only the probability tables differ, because they come from
        /// GetProbabilities_LQTWO194.
        /// </summary>
        private static ILevelGamePlayInfo<T, U> GetLevelInfo_LQTWO194_Objective(ObjectiveNotificationEnum notification)
        {
            // LevelObjective: Collect 3 matched objects;
            var objectiveArgs = new Dictionary<LevelObjectiveIdentifier, int>(2)
            {
                {
                    new LevelObjectiveIdentifier(ObjectTypeEnum.Gatherable),
                    3
                }
            };

            ISingleLevelObjective<T, U> objective = new LevelObjective<T, U>(objectiveArgs, LevelPrimaryObjectiveEnum.CollectMatch);

            var limitation = new LevelObjectiveLimitation(100);
            var pack = new LevelObjectivesPack<T, U>(limitation);
            pack.AddObjective(objective);
            var probabilitiesDictionaries = TestProbabilitiesProvider.GetProbabilities_LQTWO194();
            var blockerProbabilities = probabilitiesDictionaries[0];
            var tilesProbabilities = probabilitiesDictionaries[1];

            var level = new LevelGamePlayInfo<T, U>(pack, 1, 2, 3, blockerProbabilities, tilesProbabilities);

            // Mode
            level.NotificationMode = notification;
            return level;
        }

        /// <summary>
        /// Chooses a builder by case-sensitive substring tests on the command name and returns the
        /// first one that matches, so the order of the checks decides between names that contain
        /// more than one keyword. A null name throws at the first Contains call.
        /// </summary>
        public static ILevelGamePlayInfo<T, U> GetLevelGamePlayInfo(string activeCommandName)
        {
            // Pocket is tested first, so a name such as "CollectMatchPocket" gets the fill-pocket
            // level and never the collect-match one.
            if (activeCommandName.Contains("Pocket"))
            {
                return GetLevelInfoWithFillPocketByTypeObjective();
            }
            if (activeCommandName.Contains("CollectMatch"))
            {
                return GetLevelInfoWithCollectMatchObjective();
            }
            if (activeCommandName.Contains("Dropping"))
            {
                return GetLevelInfoWithDroppingObjective();
            }
            // KillEnemies is matched as a substring, so a name like "KillEnemiesByTypes" also
            // lands here and gets the plain kill-enemies level.
            if (activeCommandName.Contains("KillEnemies"))
            {
                return GetLevelInfoWithKillEnemiesObjective();
            }
            if (activeCommandName.Contains("IcedHumanoids"))
            {
                return GetLevelInfoWithIcedHumanoidsObjective();
            }
            if (activeCommandName.Contains("FreeFromPrison"))
            {
                return GetLevelInfoWithFreeFromPrisonByTypeObjective();
            }
            if (activeCommandName.Contains("OpenDoor"))
            {
                return GetLevelInfoWithOpeningDoorObjective();
            }
            if (activeCommandName.Contains("Digging"))
            {
                return GetLevelInfoWithDiggingObjective();
            }
            // ScoreWithObstacles has to come before Score because it contains Score: with the
            // order swapped, "ScoreWithObstacles" would match the next check and never reach the
            // three-parts level. Both branches pass WithoutCheckingObjective.
            if (activeCommandName.Contains("ScoreWithObstacles"))
            {
                return GetLevelInfoWithThreePartsObjective(ObjectiveNotificationEnum.WithoutCheckingObjective);
            }
            // Any remaining name that contains Score, for example "ScoreTest", gets the
            // CollectMatch level built by GetLevelInfo_LQTWO194_Objective, not the Score-objective
            // builder.
            if (activeCommandName.Contains("Score"))
            {
                return GetLevelInfo_LQTWO194_Objective(ObjectiveNotificationEnum.WithoutCheckingObjective);
            }
            if (activeCommandName.Contains("Slime"))
            {
                return GetLevelInfoWithSlimeObjective();
            }
            if (activeCommandName.Contains("MoreObstacles"))
            {
                return GetLevelInfoWithDroppingByTypeObjective();
            }
            
            // When no keyword matches, the name is logged with a TEST LEVEL prefix and the
            // dropping-by-type level is returned, the same level as the MoreObstacles branch, so
            // an unrecognized name still gets a level instead of null.
            Debug.Log("TEST LEVEL: " + activeCommandName);
            return GetLevelInfoWithDroppingByTypeObjective();
        }
    }
}
