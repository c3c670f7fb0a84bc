/*
 * Holds the game's tuning values in one static class: speeds, tolerances, time steps, and default
 * positions, scales and rotations for characters, mannequins and backgrounds. It also has lookup
 * methods that map a role to health, damage, mannequin scale or starting gear. Most values are
 * compile-time constants or readonly fields fixed when the type initializes, but a few public
 * static fields are writable and shared by every caller. Two tables are built lazily on first
 * request and cached in private static dictionaries: the effect color distributions and the score
 * table. Each lookup method throws UnityException for any role it does not list.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Levels.LevelGamePlayConfig.Classes;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Configuration.Constants
{
    /// <summary>
    /// A const is copied into the code that reads it when that code is compiled, while static
    /// readonly and plain static fields are read from this class at run time; keep that in mind
    /// when turning one kind into the other.
    /// </summary>
    public static class GameConstants
    {
        #region Gameplay

        #region Gameplay[gem fall] - speed/fall acceleration
        public const float SpeedGemY = 0.35f;
        #endregion

        #region Gameplay[digging layer] - delta w.r.t. time at effect kick
        public const float SpeedDigging = 0.05f;
        #endregion

        #region Gameplay[collapse layer] - delta w.r.t. time at effect kick
        public const float SpeedCollapse = 0.05f;
        #endregion

        #region Gameplay[animated-player] - delta w.r.t. time at effect kick
        public const float SpeedAnimatedPlayer = 0.2f;
        #endregion

        #region Gameplay - scaling
        /// <summary>
        /// A writable static double rather than a const, so any code can change this tolerance for
        /// every later reader. The float literal 0.1f widens to about 0.1000000015 as a double.
        /// </summary>
        public static double AccuracyScalingGem = 0.1f;
        #endregion

        #region Gameplay[playerObject layer] - magnitude along Z axis
        public const float AccuracyPositioningAlongZ = 0.1f;
        #endregion

        #region Gameplay[player layer] - accuracy alignment
        public const float AccuracyPositioningPlayerZ = 0.1f;
        #endregion

        #region Gameplay[puzzle object] - accuracy direction when detecting player puzzle collision
        /// <summary>
        /// Declared double but set from a float literal, so the stored tolerance is the nearest
        /// float to 0.02 widened to double, not the double nearest 0.02.
        /// </summary>
        public const double AccuracyQuadrantDetection = 0.02f;
        #endregion

        #region Gameplay[diving dragon] - location and accuracy
        /// <summary>
        /// The score text sits at Z -4, which is more negative than the -1 background depth and the
        /// -2.26 character depth used further down; the enemy score text uses the same -4.
        /// </summary>
        public const ColorEnum DragonFeedScoreTextColor = ColorEnum.Blue;
        public const int DragonFeedScoreTextZPosition = -4;
        #endregion

        #region Gameplay[destruction background] - location, distance from camera
        /// <summary>
        /// Same Z of -1 as DefaultPositionRelief and DefaultPositionReliefTree, so these layers
        /// share one depth.
        /// </summary>
        public const int PrisonBackgroundZPosition = -1;
        #endregion

        #region Gameplay[enemy control] - location and accuracy
        public const int EnemyScoreTextZPosition = -4;
        public const ColorEnum EnemyHealthTextColor = ColorEnum.Yellow;
        #endregion

        #region Gameplay[appear player] - speed/scaling accuracy
        /// <summary>
        /// Both main role appear speeds are 0.4, the same as every enemy appear speed below; each
        /// is its own constant, so changing one affects only that role.
        /// </summary>
        internal const float MainRoleSpeedAtAppearingWarrior = 0.4f;
        internal const float MainRoleSpeedAtAppearingRanger = 0.4f;
        /// <summary>
        /// A negative static readonly value. Unlike the consts around it, it is read at run time
        /// and cannot be used where a constant expression is required.
        /// </summary>
        public static readonly float ScaleEffectRange = -0.3f;
        #endregion

        #region Gameplay[only enemy] - appear speed accuracy
        /// <summary>
        /// All fifteen enemy appear speeds are 0.4 today. Each enemy reads its own constant, so
        /// they can be tuned separately.
        /// </summary>
        internal const float EnemySpeedAtAppearingBrigandArcher = 0.4f;
        internal const float EnemySpeedAtAppearingForestGoblin = 0.4f;
        internal const float EnemySpeedAtAppearingSkeleton = 0.4f;
        internal const float EnemySpeedAtAppearingUndead = 0.4f;
        internal const float EnemySpeedAtAppearingUndeadBrute = 0.4f;
        internal const float EnemySpeedAtAppearingGhost = 0.4f;
        internal const float EnemySpeedAtAppearingSkeletonArcher = 0.4f;
        internal const float EnemySpeedAtAppearingCaveTroll = 0.4f;
        internal const float EnemySpeedAtAppearingDesertOrcArcher = 0.4f;
        internal const float EnemySpeedAtAppearingElf = 0.4f;
        internal const float EnemySpeedAtAppearingImp = 0.4f;
        internal const float EnemySpeedAtAppearingOgre = 0.4f;
        internal const float EnemySpeedAtAppearingRockMonster = 0.4f;
        internal const float EnemySpeedAtAppearingFireDragon = 0.4f;
        internal const float EnemySpeedAtAppearingSkeletonSoldier = 0.4f;
        #endregion

        #region Gameplay[remove on screen objects] - delta w.r.t. time at effect kick
        internal const float TimeDeltaRemoveFromTrack = 0.04f;
        #endregion

        #region Gameplay[appear particle effect] - delta w.r.t. time at effect kick
        internal const float TimeDeltaExplosionAtMove = 0.15f;
        #endregion

        #region Gameplay - gravity
        /// <summary>
        /// Standard gravitational acceleration, 9.81, stored as a float const.
        /// </summary>
        internal const float Gravity = 9.81f;
        #endregion

        #region Gameplay - time delta for parallel pack commands
        /// <summary>
        /// At 0.1, a parallel pack step is half the 0.2 step used by the base command, and equal to
        /// the gap between consecutive explosions.
        /// </summary>
        internal const float TimeDeltaForParallelPack = 0.1f;
        #endregion

        #region Gameplay - time delta for command in base class
        internal const float TimeDeltaForBaseCommand = 0.2f;
        #endregion

        #region Gameplay - time delta between two consecutive (particle) explosions
        internal const float TimeDeltaBetweenExplosionsCommands = 0.1f;
        #endregion

        #region Gameplay - particle direction accuracy
        /// <summary>
        /// An expression-bodied property, so it cannot appear in attribute arguments, switch labels
        /// or default parameter values. It returns its own literal rather than the private field of
        /// the same value, so changing one leaves the other unchanged.
        /// </summary>
        public static float AccuracyParticleDirection => 0.01f;
        #endregion

        #region Gameplay [any] - float point arithmetic accuracy
        /// <summary>
        /// A double set from a float literal, so it holds the float nearest 0.001 widened to
        /// double; comparisons near this boundary see that value.
        /// </summary>
        public const double AccuracyFloatPoint = 0.001f;
        #endregion

        #region Gameplay [any]
        /// <summary>
        /// At 0.0001, one tenth of AccuracyFloatPoint.
        /// </summary>
        internal const float AccuracyStopEffectCriteria = 0.0001f;
        #endregion

        #region Gameplay - effect amplitude and damping
        /// <summary>
        /// Each collapse variant is smaller than the base value: amplitude 0.5 against 0.6, and
        /// damping ratio 1.5 against 2.5.
        /// </summary>
        internal const float Amplitude = 0.6f;
        internal const float AmplitudeCollapse = 0.5f;
        internal const float DampingRatioJumping = 2.5f;
        internal const float DampingRatioJumpingCollapse = 1.5f;
        internal const float RatioAtIterator = 1.8f;
        internal const float GamePlayObjectEffectRatio_1 = 200f;
        internal const float EffectRotation = 20f;
        #endregion

        #region Gameplay - fatal kick numbers
        /// <summary>
        /// Both kick limits are 4, but they are separate constants, so the digging and humanoid
        /// cases can differ.
        /// </summary>
        public const int KickFatalDiggingNumber = 4;
        public const int KickFatalHumanoidNumber = 4;
        #endregion

        #region Gameplay - scaling time delta and speed
        /// <summary>
        /// All four scale time deltas are 1e-5 and both scale speeds are 90; the magic sorter keeps
        /// its own pair so it can be tuned apart from the general one.
        /// </summary>
        public const float TimeDeltaScaleDown = 0.00001f;
        public const float TimeDeltaScaleGrow = 0.00001f;
        public const float TimeDeltaScaleDownMagicSorter = 0.00001f;
        public const float TimeDeltaScaleGrowMagicSorter = 0.00001f;
        public const float SpeedScaleDown = 90f;
        public const float SpeedScaleGrow = 90f;
        #endregion

        #region Gameplay - remove transparency effect criteria
        public const float DeltaTransparency = 0.01f;
        #endregion

        #region Gameplay - time delay before appearing enemy effects on spawn
        public const float TimeDelayBeforeAppearingEnemyEffects = 0.05f;
        #endregion

        #region Gameplay - random provider accuracy
        public const float RandomProviderAccuracy = 0.001f;
        #endregion

        #region Gameplay [background scrolling] - speed and accuracy
        /// <summary>
        /// A very small per-step scroll amount, 0.0009.
        /// </summary>
        public const float SpeedBackgroundScroller = 0.0009f;
        #endregion

        #endregion

        #region GameplayAppearingMainRole[warrior]
        /// <summary>
        /// Private bounds read by GetReliefRange in the order min X, max X, min Y, max Y, min Z,
        /// max Z. RangeMaxX also supplies the Y of DefaultPositionBackground2, so changing it moves
        /// that background as well.
        /// </summary>
        private const float RangeMinX = 0f;
        private const float RangeMaxX = 10f;
        private const float RangeMinY = 4.5f;
        private const float RangeMaxY = 6f;
        private const float RangeMinZ = -0.5f;
        private const float RangeMaxZ = -3f;

        /// <summary>
        /// Holds the same 0.01 as the public AccuracyParticleDirection property, but that property
        /// does not read this field, so the two must be changed together to stay equal.
        /// </summary>
        private const float _accuracyParticleDirection = 0.01f;
        /// <summary>
        /// Besides its own use, this 14 is the second coordinate of every appearing start point
        /// below, for the main roles and all enemies alike.
        /// </summary>
        public const float DefaultPositionTreeXOutOfScreen = 14f;
        /// <summary>
        /// Position and translation both use 11.4, which is also the X of DefaultScaleBackground2.
        /// </summary>
        public const float DefaultPositionReliefXOutOfScreen = 11.4f;
        public const float DefaultTranslateReliefXOutOfScreen = 11.4f;
        public const float DefaultPositionPuzzleObjectFlashObjectRich = -3f;
        /// <summary>
        /// Per-axis offsets for placing puzzle objects, 0.044 on X and 0.4 on Y, with the ratios
        /// below both set to 0.99.
        /// </summary>
        public const float PuzzleObjectDeltaPositioningX = 0.044f;
        public const float PuzzleObjectDeltaPositioningY = 0.4f;
        public const float PuzzleObjectRatioPositioningX = 0.99f;
        public const float PuzzleObjectRatioPositioningY = 0.99f;

        /// <summary>
        /// Mannequin placement for each UI screen, one vector per role, each paired with a scale
        /// and a rotation of the same screen and role further down.
        /// </summary>
        internal static readonly Vector3 PositionDefaultMainRoleWarriorMannequinChooseHero = new Vector3(0, -0.18f, -1f);
        internal static readonly Vector3 PositionDefaultMainRoleRangerMannequinChooseHero = new Vector3(0, -0.23f, -0.8f);

        internal static readonly Vector3 PositionDefaultMainRoleWarriorMannequinGearStorage = new Vector3(0.18f, -0.24f, -0.5f);
        internal static readonly Vector3 PositionDefaultMainRoleRangerMannequinGearStorage = new Vector3(0.2f, -0.28f, -0.5f);

        internal static readonly Vector3 PositionDefaultMainRoleWarriorMannequinPause = new Vector3(0f, -0.4f, -0.5f);
        internal static readonly Vector3 PositionDefaultMainRoleRangerMannequinPause = new Vector3(0f, -0.29f, -0.5f);

        internal static readonly Vector3 PositionDefaultMainRoleWarriorMannequinLevelUp = new Vector3(0.15f, 0.05f, -0.5f);
        internal static readonly Vector3 PositionDefaultMainRoleRangerMannequinLevelUp = new Vector3(0.16f, 0.05f, -0.5f);


        /// <summary>
        /// Every mannequin scale is uniform on all three axes; only the level-up screen differs
        /// between roles, at 0.14 and 0.17.
        /// </summary>
        internal static readonly Vector3 ScaleDefaultMainRoleWarriorMannequinChooseHero = new Vector3(0.2f, 0.2f, 0.2f);
        internal static readonly Vector3 ScaleDefaultMainRoleRangerMannequinChooseHero = new Vector3(0.2f, 0.2f, 0.2f);

        internal static readonly Vector3 ScaleDefaultMainRoleWarriorMannequinGearStorage = new Vector3(0.2f, 0.2f, 0.2f);
        internal static readonly Vector3 ScaleDefaultMainRoleRangerMannequinGearStorage = new Vector3(0.2f, 0.2f, 0.2f);

        internal static readonly Vector3 ScaleDefaultMainRoleWarriorMannequinPause = new Vector3(0.2f, 0.2f, 0.2f);
        internal static readonly Vector3 ScaleDefaultMainRoleRangerMannequinPause = new Vector3(0.2f, 0.2f, 0.2f);

        internal static readonly Vector3 ScaleDefaultMainRoleWarriorMannequinLevelUp = new Vector3(0.14f, 0.14f, 0.14f);
        internal static readonly Vector3 ScaleDefaultMainRoleRangerMannequinLevelUp = new Vector3(0.17f, 0.17f, 0.17f);


        /// <summary>
        /// Quaternion.Euler takes degrees, so this is a turn of 180 degrees about the Y axis; the
        /// other mannequins turn 140 or 160 degrees about the same axis.
        /// </summary>
        internal static readonly Quaternion RotationDefaultMainRoleWarriorMannequinChooseHero =
            Quaternion.Euler(new Vector3(0f, 180f, 0f));

        internal static readonly Quaternion RotationDefaultMainRoleRangerMannequinChooseHero =
            Quaternion.Euler(new Vector3(0f, 160f, 0f));

        internal static readonly Quaternion RotationDefaultMainRoleWarriorMannequinGearStorage =
            Quaternion.Euler(new Vector3(0f, 140f, 0f));

        internal static readonly Quaternion RotationDefaultMainRoleRangerMannequinGearStorage =
            Quaternion.Euler(new Vector3(0f, 160f, 0f));

        internal static readonly Quaternion RotationDefaultMainRoleWarriorMannequinPause =
                   Quaternion.Euler(new Vector3(0f, 140f, 0f));
        internal static readonly Quaternion RotationDefaultMainRoleRangerMannequinPause =
                    Quaternion.Euler(new Vector3(0f, 160f, 0f));

        internal static readonly Quaternion RotationDefaultMainRoleWarriorMannequinLevelUp =
            Quaternion.Euler(new Vector3(0f, 140f, 0f));

        internal static readonly Quaternion RotationDefaultMainRoleRangerMannequinLevelUp =
            Quaternion.Euler(new Vector3(0f, 160f, 0f));


        /// <summary>
        /// Both main roles share this default position. Its X of 1.1 and Y of 8.5 equal the
        /// coordinates of the appearing destination point below.
        /// </summary>
        internal static readonly Vector3 PositionDefaultMainRoleWarrior = new Vector3(1.1f, 8.5f, -2.26f);
        /// <summary>
        /// The start and destination points differ only in their second coordinate: 14 at the start
        /// and 8.5 at the end, a span of 5.5, while the first stays 1.1.
        /// </summary>
        internal static readonly FloatPoint PointAppearingMainRoleStartWarrior = new FloatPoint(1.1f, DefaultPositionTreeXOutOfScreen);
        internal static readonly FloatPoint PointAppearingMainRoleDestinationWarrior = new FloatPoint(1.1f, 8.5f);
        /// <summary>
        /// The warrior is scaled by 1.3 on every axis and the ranger by 1.7.
        /// </summary>
        internal static readonly Vector3 MainRoleScaleFactorWarrior = new Vector3(1.3f, 1.3f, 1.3f);

        internal static readonly Vector3 PositionDefaultMainRoleRanger = new Vector3(1.1f, 8.5f, -2.26f);
        internal static readonly FloatPoint PointAppearingMainRoleStartRanger = new FloatPoint(1.1f, DefaultPositionTreeXOutOfScreen);
        internal static readonly FloatPoint PointAppearingMainRoleDestinationRanger = new FloatPoint(1.1f, 8.5f);
        internal static readonly Vector3 MainRoleScaleFactorRanger = new Vector3(1.7f, 1.7f, 1.7f);

        ///<summary>Default positioning vector for Brigand Archer</summary>
        internal static readonly Vector3 PositionDefaultEnemyBrigandArcher = new Vector3(6f, 8.5f, -2.26f);
        ///<summary>Appearing start for Brigand Archer</summary>
        internal static readonly FloatPoint PointAppearingEnemyStartBrigandArcher = new FloatPoint(6f, DefaultPositionTreeXOutOfScreen);
        ///<summary>Appearing destination for Brigand Archer</summary>
        internal static readonly FloatPoint PointAppearingEnemyDestinationBrigandArcher = new FloatPoint(6f, 8.5f);

        ///<summary>Default positioning vector for Forest Goblin</summary>
        internal static readonly Vector3 PositionDefaultEnemyForestGoblin = new Vector3(6f, 8.5f, -2.26f);
        ///<summary>Appearing start for Forest Goblin</summary>
        internal static readonly FloatPoint PointAppearingEnemyStartForestGoblin = new FloatPoint(6f, DefaultPositionTreeXOutOfScreen);
        ///<summary>Appearing destination for Forest Goblin</summary>
        internal static readonly FloatPoint PointAppearingEnemyDestinationForestGoblin = new FloatPoint(6f, 8.5f);

        ///<summary>Default positioning vector for Skeleton</summary>
        internal static readonly Vector3 PositionDefaultEnemySkeleton = new Vector3(6f, 8.5f, -2.26f);
        ///<summary>Appearing start for Skeleton</summary>
        internal static readonly FloatPoint PointAppearingEnemyStartSkeleton = new FloatPoint(6f, DefaultPositionTreeXOutOfScreen);
        ///<summary>Appearing destination for Skeleton</summary>
        internal static readonly FloatPoint PointAppearingEnemyDestinationSkeleton = new FloatPoint(6f, 8.5f);

        ///<summary>Default positioning vector for Undead</summary>
        internal static readonly Vector3 PositionDefaultEnemyUndead = new Vector3(6f, 8.5f, -2.26f);
        ///<summary>Appearing start for Undead</summary>
        internal static readonly FloatPoint PointAppearingEnemyStartUndead = new FloatPoint(6f, DefaultPositionTreeXOutOfScreen);
        ///<summary>Appearing destination for Undead</summary>
        internal static readonly FloatPoint PointAppearingEnemyDestinationUndead = new FloatPoint(6f, 8.5f);

        ///<summary>Default positioning vector for Undead Brute</summary>
        internal static readonly Vector3 PositionDefaultEnemyUndeadBrute = new Vector3(6f, 8.5f, -2.26f);
        ///<summary>Appearing start for Undead Brute</summary>
        internal static readonly FloatPoint PointAppearingEnemyStartUndeadBrute = new FloatPoint(6f, DefaultPositionTreeXOutOfScreen);
        ///<summary>Appearing destination for Undead Brute</summary>
        internal static readonly FloatPoint PointAppearingEnemyDestinationUndeadBrute = new FloatPoint(6f, 8.5f);

        ///<summary>Default positioning vector for Ghost</summary>
        internal static readonly Vector3 PositionDefaultEnemyGhost = new Vector3(6f, 8.5f, -2.26f);
        ///<summary>Appearing start for Ghost</summary>
        internal static readonly FloatPoint PointAppearingEnemyStartGhost = new FloatPoint(6f, DefaultPositionTreeXOutOfScreen);
        ///<summary>Appearing destination for Ghost</summary>
        internal static readonly FloatPoint PointAppearingEnemyDestinationGhost = new FloatPoint(6f, 8.5f);

        ///<summary>Default positioning vector for Skeleton Archer</summary>
        internal static readonly Vector3 PositionDefaultEnemySkeletonArcher = new Vector3(6f, 8.5f, -2.26f);
        ///<summary>Appearing start for Skeleton Archer</summary>
        internal static readonly FloatPoint PointAppearingEnemyStartSkeletonArcher = new FloatPoint(6f, DefaultPositionTreeXOutOfScreen);
        ///<summary>Appearing destination for Skeleton Archer</summary>
        internal static readonly FloatPoint PointAppearingEnemyDestinationSkeletonArcher = new FloatPoint(6f, 8.5f);

        ///<summary>Default positioning vector for Cave Troll</summary>
        internal static readonly Vector3 PositionDefaultEnemyCaveTroll = new Vector3(6f, 8.5f, -2.26f);
        ///<summary>Appearing start for Cave Troll</summary>
        internal static readonly FloatPoint PointAppearingEnemyStartCaveTroll = new FloatPoint(6f, DefaultPositionTreeXOutOfScreen);
        ///<summary>Appearing destination for Cave Troll</summary>
        internal static readonly FloatPoint PointAppearingEnemyDestinationCaveTroll = new FloatPoint(6f, 8.5f);

        ///<summary>Default positioning vector for Desert Orc Archer</summary>
        internal static readonly Vector3 PositionDefaultEnemyDesertOrcArcher = new Vector3(6f, 8.5f, -2.26f);
        ///<summary>Appearing start for Desert Orc Archer</summary>
        internal static readonly FloatPoint PointAppearingEnemyStartDesertOrcArcher = new FloatPoint(6f, DefaultPositionTreeXOutOfScreen);
        ///<summary>Appearing destination for Desert Orc Archer</summary>
        internal static readonly FloatPoint PointAppearingEnemyDestinationDesertOrcArcher = new FloatPoint(6f, 8.5f);

        ///<summary>Default positioning vector for Elf</summary>
        internal static readonly Vector3 PositionDefaultEnemyElf = new Vector3(6f, 8.5f, -2.26f);
        ///<summary>Appearing start for Elf</summary>
        internal static readonly FloatPoint PointAppearingEnemyStartElf = new FloatPoint(6f, DefaultPositionTreeXOutOfScreen);
        ///<summary>Appearing destination for Elf</summary>
        internal static readonly FloatPoint PointAppearingEnemyDestinationElf = new FloatPoint(6f, 8.5f);

        ///<summary>Default positioning vector for Imp</summary>
        internal static readonly Vector3 PositionDefaultEnemyImp = new Vector3(6f, 8.5f, -2.26f);
        ///<summary>Appearing start for Imp</summary>
        internal static readonly FloatPoint PointAppearingEnemyStartImp = new FloatPoint(6f, DefaultPositionTreeXOutOfScreen);
        ///<summary>Appearing destination for Imp</summary>
        internal static readonly FloatPoint PointAppearingEnemyDestinationImp = new FloatPoint(6f, 8.5f);

        ///<summary>Default positioning vector for Ogre</summary>
        internal static readonly Vector3 PositionDefaultEnemyOgre = new Vector3(6f, 8.5f, -2.26f);
        ///<summary>Appearing start for Ogre</summary>
        internal static readonly FloatPoint PointAppearingEnemyStartOgre = new FloatPoint(6f, DefaultPositionTreeXOutOfScreen);
        ///<summary>Appearing destination for Ogre</summary>
        internal static readonly FloatPoint PointAppearingEnemyDestinationOgre = new FloatPoint(6f, 8.5f);

        ///<summary>Default positioning vector for RockMonster</summary>
        internal static readonly Vector3 PositionDefaultEnemyRockMonster = new Vector3(6f, 8.5f, -2.26f);
        ///<summary>Appearing start for RockMonster</summary>
        internal static readonly FloatPoint PointAppearingEnemyStartRockMonster = new FloatPoint(6f, DefaultPositionTreeXOutOfScreen);
        ///<summary>Appearing destination for RockMonster</summary>
        internal static readonly FloatPoint PointAppearingEnemyDestinationRockMonster = new FloatPoint(6f, 8.5f);

        ///<summary>Default positioning vector for FireDragon</summary>
        internal static readonly Vector3 PositionDefaultEnemyFireDragon = new Vector3(6f, 8.5f, -2.26f);
        ///<summary>Appearing start for FireDragon</summary>
        internal static readonly FloatPoint PointAppearingEnemyStartFireDragon = new FloatPoint(6f, DefaultPositionTreeXOutOfScreen);
        ///<summary>Appearing destination for FireDragon</summary>
        internal static readonly FloatPoint PointAppearingEnemyDestinationFireDragon = new FloatPoint(6f, 8.5f);

        ///<summary>Default positioning vector for SkeletonSoldier</summary>
        internal static readonly Vector3 PositionDefaultEnemySkeletonSoldier = new Vector3(6f, 8.5f, -2.26f);
        ///<summary>Appearing start for SkeletonSoldier</summary>
        internal static readonly FloatPoint PointAppearingEnemyStartSkeletonSoldier = new FloatPoint(6f, DefaultPositionTreeXOutOfScreen);
        ///<summary>Appearing destination for SkeletonSoldier</summary>
        internal static readonly FloatPoint PointAppearingEnemyDestinationSkeletonSoldier = new FloatPoint(6f, 8.5f);

        /// <summary>
        /// A writable public static field holding the same vector as each per-enemy default
        /// position. Any code that assigns it changes the value for all later readers.
        /// </summary>
        public static Vector3 PositionDefaultEnemyPerson = new Vector3(6f, 8.5f, -2.26f);
        /// <summary>
        /// Also writable and shared; a unit scale on all three axes.
        /// </summary>
        public static Vector3 ScalingDefaultEnemyPerson = new Vector3(1f, 1f, 1f);
        #endregion

        #region ColorDistributionStorage
        /// <summary>
        /// Null until the first call to GetEffectColorsDistribution, which creates and fills it
        /// once.
        /// </summary>
        private static Dictionary<ColorEnum, Color[]> _colorDistributionStorage;
        #endregion

        #region FillBarColors
        /// <summary>
        /// A writable public static int, so its value of 3 can be changed at run time by any
        /// caller.
        /// </summary>
        public static int KickStepCollapse = 3;
        /// <summary>
        /// A writable public array: both the field and its elements can be replaced or changed by
        /// any code.
        /// </summary>
        public static ColorEnum[] MixFillBarColors = { ColorEnum.Yellow, ColorEnum.Purple, ColorEnum.Blue };
        /// <summary>
        /// Built once when the type initializes. It holds every ColorEnum value except Undefined,
        /// in the order Enum.GetValues returns them, which is sorted by underlying value. The
        /// Colors property returns this same array instance.
        /// </summary>
        private static readonly ColorEnum[] _colors =
            Array.FindAll((ColorEnum[])Enum.GetValues(typeof(ColorEnum)), o => o != ColorEnum.Undefined);
        /// <summary>
        /// Built like _colors: every LocationTypeEnum value except Undefined, sorted by underlying
        /// value, created once and shared through Locations.
        /// </summary>
        private static readonly LocationTypeEnum[] _locations =
            Array.FindAll((LocationTypeEnum[])Enum.GetValues(typeof(LocationTypeEnum)), o => o != LocationTypeEnum.Undefined);
        #endregion

        #region Effect [particle count] at wild explosion
        /// <summary>
        /// A writable public static count of 2, despite its underscore-style name.
        /// </summary>
        public static int _ParticlesAmountForRangerComboFirecrackerShot = 2;
        #endregion

        #region Effect [flash direction storage]
        /// <summary>
        /// Eight directions in which neighbouring entries are neighbouring directions. Under the
        /// usual quadrant numbering, the list goes left, upper-left, top, upper-right, right,
        /// lower-right, bottom, lower-left, which is one clockwise sweep ending next to where it
        /// began.
        /// </summary>
        private static readonly FlashDirectionEnum[] _flashDirectionsStar =
        {
            FlashDirectionEnum.ParticleHorizontLeft,
            FlashDirectionEnum.ParticleQuadrantSecond,
            FlashDirectionEnum.ParticleVerticalTop,
            FlashDirectionEnum.ParticleQuadrantFirst,
            FlashDirectionEnum.ParticleHorizontRight,
            FlashDirectionEnum.ParticleQuadrantFourth,
            FlashDirectionEnum.ParticleVerticalBottom,
            FlashDirectionEnum.ParticleQuadrantThird
        };
        #endregion

        #region BackgroundDefaultPositions
        // Default positioning vectors
        public static readonly Vector3 DefaultPositionReliefTree = new Vector3(5f, 5.8f, -1f);
        /// <summary>
        /// Relief and relief-tree defaults share Z -1, the same depth as the prison background.
        /// </summary>
        public static readonly Vector3 DefaultPositionRelief = new Vector3(0f, 7.2f, -1f);
        /// <summary>
        /// Writable and shared; its Y comes from RangeMaxX, which is 10, and its Z is 6.
        /// </summary>
        public static Vector3 DefaultPositionBackground2 = new Vector3(0f, RangeMaxX, 6f);

        // Default scaling vectors
        public static readonly Vector3 DefaultScaleRelief = new Vector3(1f, 1f, 1f);
        /// <summary>
        /// Writable and shared; its X of 11.4 equals the relief out-of-screen values above.
        /// </summary>
        public static Vector3 DefaultScaleBackground2 = new Vector3(11.4f, 14.4f, 1f);
        #endregion

        #region Flash [static] speed change ratio
        /// <summary>
        /// Copies the const DampingRatioJumpingCollapse, which is 1.5, when the type initializes.
        /// Nothing outside this class can assign it, and it is read through
        /// FlashPlayBackSpeedRatio.
        /// </summary>
        private static float _flashPlayBackSpeedRatio = DampingRatioJumpingCollapse;
        #endregion

        #region Color distribution
        /// <summary>
        /// Returns the five-entry color array for one color, building the whole table on the first
        /// call. Later calls return the same array instances, so writing into a returned array
        /// changes it for every later caller.
        /// </summary>
        public static Color[] GetEffectColorsDistribution(ColorEnum color)
        {
            if (_colorDistributionStorage == null)
            {
                // The dictionary must exist before InitColorsDistribution runs, because that
                // method adds straight into this field rather than returning a new table.
                _colorDistributionStorage = new Dictionary<ColorEnum, Color[]>();
                InitColorsDistribution();
            }
            // Only Blue, Green, Purple, Red and Yellow are stored; any other value, Undefined
            // included, makes the indexer throw KeyNotFoundException.
            return _colorDistributionStorage[color];
        }

        /// <summary>
        /// Fills the table with five colors per key, each given as 0–255 channel values divided by
        /// 255 to reach Unity's 0–1 range. Because Dictionary.Add throws on a duplicate key, this
        /// must run only once; the null check in GetEffectColorsDistribution ensures that.
        /// </summary>
        private static void InitColorsDistribution()
        {
            // Every channel is divided by 255f, so an alpha of 180f / 255f becomes about 0.706.
            // Writing `1f` instead is the same as 255f / 255f, and an int written as 18 / 255f
            // still divides as float.
            Color[] redColor =
           {
                new Color(225f / 255f, 12f / 255f, 12f / 255f, 219f / 255f),
                new Color(255f / 255f, 214f / 255f, 214f / 255f, 180f / 255f),
                new Color( 255f / 255f, 255f / 255f, 255f / 255f, 180f / 255f),
                new Color(242f / 255f, 28f / 255f, 18f / 255f, 100f / 255f),
                new Color(249f / 255f, 37f / 255f, 37f / 255f, 185f / 255f)
            };

            Color[] yellowColor =
           {
                new Color(242f / 255f, 199f / 255f, 9f / 255f, 219f / 255f),
                new Color(255f / 255f, 254f / 255f, 214f / 255f, 180f / 255f),
                new Color(1f, 1f, 1f, 180f / 255f),
                new Color(242f / 255f, 217f / 255f, 18 / 255f, 100f / 255f),
                new Color(249f  / 255f, 234f/ 255f, 37f / 255f, 225f / 255f)
            };

            Color[] purpleColor =
            {
                new Color(152 / 255f, 9f / 255f, 242 / 255f, 194f / 255f),
                new Color(243f / 255f, 214f / 255f, 255f / 255f, 180f / 255f),
                new Color(1f, 1f, 1f, 180f / 255f),
                new Color(211 / 255f, 18f / 255f, 242f / 255f, 100f / 255f),
                new Color(211f / 255f, 37f / 255f, 249f / 255f, 190f / 255f)
            };

            Color[] greenColor =
            {
                new Color(107f / 255f, 250f / 255f, 12f / 255f, 219f / 255f),
                new Color(244f / 255f, 255f / 255f, 214f / 255f, 180f / 255f),
                new Color(255f / 255f, 255f / 255f, 255f / 255f, 180f / 255f),
                new Color(72f / 255f, 242f / 255f, 18f / 255f, 100f / 255f),
                new Color(123f / 255f, 249f / 255f, 37f / 255f, 185f / 255f)
            };

            Color[] blueColor =
            {
                new Color(12f / 255f, 66f / 255f, 225f / 255f, 219f / 255f),
                new Color(214f / 255f, 218f / 255f, 255f / 255f, 180f / 255f),
                new Color(1f, 1f, 1f, 180f / 255f),
                new Color(18f / 255f, 75f / 255f, 242f / 255f, 100f / 255f),
                new Color(37f /255f, 82f / 255f, 249f / 255f, 185f / 255f),
            };

            // The insertion order has no effect on lookups; only the five keys matter.
            _colorDistributionStorage.Add(ColorEnum.Blue, blueColor);
            _colorDistributionStorage.Add(ColorEnum.Green, greenColor);
            _colorDistributionStorage.Add(ColorEnum.Purple, purpleColor);
            _colorDistributionStorage.Add(ColorEnum.Red, redColor);
            _colorDistributionStorage.Add(ColorEnum.Yellow, yellowColor);

        }
        #endregion

        #region GetPropertyValue
        /// <summary>
        /// Returns the cached array itself, not a copy.
        /// </summary>
        public static ColorEnum[] Colors => _colors;

        public static LocationTypeEnum[] Locations => _locations;

        public static FlashDirectionEnum[] FlashDirectionsStar => _flashDirectionsStar;

        /// <summary>
        /// Read-only to outside code; it returns the private field, which is 1.5 unless this class
        /// changes it.
        /// </summary>
        public static float FlashPlayBackSpeedRatio => _flashPlayBackSpeedRatio;
        #endregion

        #region Method [get point outside grid]
        /// <summary>
        /// Builds a point far past any cell by multiplying each dimension by 100; a 8×10 grid gives
        /// (800, 1000).
        /// </summary>
        public static Point PointOutOfGrid(GridDimension dimension)
        {
            return new Point(100 * dimension.DimX, 100 * dimension.DimY);
        }
        #endregion

        #region Method [get enemy health pts]
        /// <summary>
        /// Full enemy health by role through a switch. Fourteen roles return 20 and EnemyUndead
        /// returns 20000; any role not listed, main roles included, throws UnityException.
        /// </summary>
        public static int GetHealthEnemy(PlayerRoleEnum objectType)
        {
            switch (objectType)
            {
                case PlayerRoleEnum.EnemySkeleton: return 20;
                case PlayerRoleEnum.EnemyForestGoblin: return 20;
                case PlayerRoleEnum.EnemyUndead: return 20000;
                case PlayerRoleEnum.EnemyUndeadBrute: return 20;
                case PlayerRoleEnum.EnemyBrigandArcher: return 20;
                case PlayerRoleEnum.EnemyGhost: return 20;
                case PlayerRoleEnum.EnemyImp: return 20;
                case PlayerRoleEnum.EnemySkeletonSoldier: return 20;
                case PlayerRoleEnum.EnemySkeletonArcher: return 20;
                case PlayerRoleEnum.EnemyCaveTroll: return 20;
                case PlayerRoleEnum.EnemyDesertOrcArcher: return 20;
                case PlayerRoleEnum.EnemyForestElfArcher: return 20;
                case PlayerRoleEnum.EnemyOgre: return 20;
                case PlayerRoleEnum.EnemyRockMonster: return 20;
                case PlayerRoleEnum.EnemyFireDragon: return 20;
                default: throw new UnityException(ErrorMessages.ErrorNoValidEnemyType);
            }
        }
        #endregion

        #region Method [get remaining enemy health pts in puzzle]
        /// <summary>
        /// Health of an enemy inside the puzzle, checked as an if-chain in which the first matching
        /// test returns. Values range from 3 for EnemyUndeadBrute to 30 for EnemyFireDragon; any
        /// other role throws.
        /// </summary>
        public static int GetHealthPuzzleEnemy(PlayerRoleEnum objectType)
        {
            if (objectType == PlayerRoleEnum.EnemySkeleton) return 5;
            if (objectType == PlayerRoleEnum.EnemyForestGoblin) return 6;
            if (objectType == PlayerRoleEnum.EnemyUndead) return 6;
            if (objectType == PlayerRoleEnum.EnemyUndeadBrute) return 3;
            if (objectType == PlayerRoleEnum.EnemyBrigandArcher) return 5;
            if (objectType == PlayerRoleEnum.EnemyGhost) return 5;
            if (objectType == PlayerRoleEnum.EnemyImp) return 15;
            if (objectType == PlayerRoleEnum.EnemySkeletonSoldier) return 15;
            if (objectType == PlayerRoleEnum.EnemySkeletonArcher) return 15;
            if (objectType == PlayerRoleEnum.EnemyCaveTroll) return 25;
            if (objectType == PlayerRoleEnum.EnemyDesertOrcArcher) return 15;
            if (objectType == PlayerRoleEnum.EnemyForestElfArcher) return 25;
            if (objectType == PlayerRoleEnum.EnemyImp) return 15;
            if (objectType == PlayerRoleEnum.EnemyOgre) return 25;
            if (objectType == PlayerRoleEnum.EnemyRockMonster) return 15;
            if (objectType == PlayerRoleEnum.EnemyFireDragon) return 30;
            throw new UnityException(ErrorMessages.ErrorNoValidEnemyType);
        }
        #endregion

        #region Method [get remaining main role health pts - w.r.t. enemy collision]
        /// <summary>
        /// Accepts only the three main roles: warrior gets 30000, ranger and mage get 5. Any other
        /// role, enemies included, throws UnityException.
        /// </summary>
        public static int GetHealthMainRole(PlayerRoleEnum objectType)
        {
            if (objectType == PlayerRoleEnum.MainRoleWarrior) return 30000;
            if (objectType == PlayerRoleEnum.MainRoleRanger) return 5;
            if (objectType == PlayerRoleEnum.MainRoleMage) return 5;
            throw new UnityException(ErrorMessages.ErrorNoValidMainRoleType);
        }
        #endregion

        #region Method [get enemy damage pts]
        /// <summary>
        /// Every listed enemy deals 10; any other role throws. The separate checks let one enemy be
        /// tuned without touching the rest.
        /// </summary>
        public static int GetDamageEnemy(PlayerRoleEnum objectType)
        {
            if (objectType == PlayerRoleEnum.EnemySkeleton) return 10;
            if (objectType == PlayerRoleEnum.EnemyForestGoblin) return 10;
            if (objectType == PlayerRoleEnum.EnemyUndead) return 10;
            if (objectType == PlayerRoleEnum.EnemyUndeadBrute) return 10;
            if (objectType == PlayerRoleEnum.EnemyBrigandArcher) return 10;
            if (objectType == PlayerRoleEnum.EnemyGhost) return 10;
            if (objectType == PlayerRoleEnum.EnemyImp) return 10;
            if (objectType == PlayerRoleEnum.EnemySkeletonSoldier) return 10;
            if (objectType == PlayerRoleEnum.EnemySkeletonArcher) return 10;
            if (objectType == PlayerRoleEnum.EnemyCaveTroll) return 10;
            if (objectType == PlayerRoleEnum.EnemyDesertOrcArcher) return 10;
            if (objectType == PlayerRoleEnum.EnemyForestElfArcher) return 10;
            if (objectType == PlayerRoleEnum.EnemyOgre) return 10;
            if (objectType == PlayerRoleEnum.EnemyRockMonster) return 10;
            if (objectType == PlayerRoleEnum.EnemyFireDragon) return 10;
            throw new UnityException(ErrorMessages.ErrorNoValidEnemyType);
        }
        #endregion

        #region Method [get damage par enemy in puzzle]
        /// <summary>
        /// Damage per enemy in the puzzle: 1 for the first nine enemies, 10 for cave troll, desert
        /// orc archer, forest elf archer, ogre and rock monster, and 3 for the fire dragon. Any
        /// other role throws.
        /// </summary>
        public static int GetDamagePuzzleEnemy(PlayerRoleEnum objectType)
        {
            if (objectType == PlayerRoleEnum.EnemySkeleton) return 1;
            if (objectType == PlayerRoleEnum.EnemyForestGoblin) return 1;
            if (objectType == PlayerRoleEnum.EnemyUndead) return 1;
            if (objectType == PlayerRoleEnum.EnemyUndeadBrute) return 1;
            if (objectType == PlayerRoleEnum.EnemyBrigandArcher) return 1;
            if (objectType == PlayerRoleEnum.EnemyGhost) return 1;
            if (objectType == PlayerRoleEnum.EnemyImp) return 1;
            if (objectType == PlayerRoleEnum.EnemySkeletonSoldier) return 1;
            if (objectType == PlayerRoleEnum.EnemySkeletonArcher) return 1;
            if (objectType == PlayerRoleEnum.EnemyCaveTroll) return 10;
            if (objectType == PlayerRoleEnum.EnemyDesertOrcArcher) return 10;
            if (objectType == PlayerRoleEnum.EnemyForestElfArcher) return 10;
            if (objectType == PlayerRoleEnum.EnemyOgre) return 10;
            if (objectType == PlayerRoleEnum.EnemyRockMonster) return 10;
            if (objectType == PlayerRoleEnum.EnemyFireDragon) return 3;
            throw new UnityException(ErrorMessages.ErrorNoValidEnemyType);
        }
        #endregion

        #region Method [get damage par main role in puzzle]
        /// <summary>
        /// Only warrior and ranger are handled, each returning 2; any other role, MainRoleMage
        /// included, throws.
        /// </summary>
        public static int GetDamageMainRole(PlayerRoleEnum objectType)
        {
            if (objectType == PlayerRoleEnum.MainRoleWarrior) return 2;
            if (objectType == PlayerRoleEnum.MainRoleRanger) return 2;
            throw new UnityException(ErrorMessages.ErrorNoValidEnemyType);
        }
        #endregion

        #region Method [get factor to scale character in mannequin window]
        /// <summary>
        /// Returns a new uniform scale vector, 0.2 for the warrior and 0.26 for the ranger. Any
        /// other role, MainRoleMage included, throws.
        /// </summary>
        public static Vector3 GetDefaultMannequinScaling(PlayerRoleEnum playerRoleEnum)
        {
            switch (playerRoleEnum)
            {
                case PlayerRoleEnum.MainRoleWarrior:
                    return new Vector3(0.2f, 0.2f, 0.2f);
                case PlayerRoleEnum.MainRoleRanger:
                    return new Vector3(0.26f, 0.26f, 0.26f);
                default: throw new UnityException(ErrorMessages.ErrorNoValidMainRoleType);
            }
        }
        #endregion

        #region GetFieldValue

        /// <summary>
        /// Builds a new range on each call from the six private Range constants, passed in min X,
        /// max X, min Y, max Y, min Z, max Z order.
        /// </summary>
        public static ThreeDimensionalRange GetReliefRange()
        {
            return new ThreeDimensionalRange(RangeMinX, RangeMaxX, RangeMinY,
                RangeMaxY, RangeMinZ, RangeMaxZ);
        }
        #endregion

        #region Method [get start equipment]
        /// <summary>
        /// Returns a new list of four starting items for a main role. The Helper check rejects
        /// non-main roles first; a main role other than warrior or ranger passes that check but
        /// reaches the default branch and throws too.
        /// </summary>
        public static List<EquipmentIdentifierStruct> GetStartEquipment(
            PlayerRoleEnum playerRole)
        {
            if (!Helper.IsMainRoleType(playerRole))
                throw new UnityException(ErrorMessages.ErrorNoValidMainRoleType);
            switch (playerRole)
            {
                case PlayerRoleEnum.MainRoleWarrior:
                    return GetDefaultWarriorEquipment();
                case PlayerRoleEnum.MainRoleRanger:
                    return GetDefaultRangerEquipment();
                default: throw new UnityException(ErrorMessages.ErrorNoValidMainRoleType);
            }
        }

        /// <summary>
        /// All four ranger items are Primitive gear, one per slot: Body, ArmAnother, ArmWeapon and
        /// Head. The list is new on each call, so the caller owns it and may change it.
        /// </summary>
        private static List<EquipmentIdentifierStruct> GetDefaultRangerEquipment()
        {
            const PlayerRoleEnum role = PlayerRoleEnum.MainRoleRanger;
            var storage = new List<EquipmentIdentifierStruct>();
            var chest = new EquipmentIdentifierStruct
            {
                PlayerRole = role,
                EquipmentGradation = EquipmentGradationEnum.Primitive,
                GearSlotType =GearSlotTypeEnum.Body,
                GearType = GearTypeEnum.Chest
            };
            var quiever = new EquipmentIdentifierStruct
            {
                PlayerRole = role,
                EquipmentGradation = EquipmentGradationEnum.Primitive,
                GearSlotType = GearSlotTypeEnum.ArmAnother,
                GearType = GearTypeEnum.Quiver
            };
            var mainHand = new EquipmentIdentifierStruct
            {
                PlayerRole = role,
                EquipmentGradation = EquipmentGradationEnum.Primitive,
                GearSlotType = GearSlotTypeEnum.ArmWeapon,
                GearType = GearTypeEnum.Rifle
            };
            var helmet = new EquipmentIdentifierStruct
            {
                PlayerRole = role,
                EquipmentGradation = EquipmentGradationEnum.Primitive,
                GearSlotType = GearSlotTypeEnum.Head,
                GearType = GearTypeEnum.Helmet
            };
            // Items are added in the order body, off-hand, weapon, head; code that reads them by
            // index depends on this order.
            storage.Add(chest);
            storage.Add(quiever);
            storage.Add(mainHand);
            storage.Add(helmet);

            return storage;
        }

        /// <summary>
        /// Built the same way as the ranger's gear, with a shield in ArmAnother and an axe in
        /// ArmWeapon in place of the quiver and rifle. The order of items is the same.
        /// </summary>
        private static List<EquipmentIdentifierStruct> GetDefaultWarriorEquipment()
        {
            const PlayerRoleEnum role = PlayerRoleEnum.MainRoleWarrior;
            var storage = new List<EquipmentIdentifierStruct>();
            var chest = new EquipmentIdentifierStruct
            {
                PlayerRole = role,
                EquipmentGradation = EquipmentGradationEnum.Primitive,
                GearSlotType = GearSlotTypeEnum.Body,
                GearType = GearTypeEnum.Chest
            };
            var shield = new EquipmentIdentifierStruct
            {
                PlayerRole = role,
                EquipmentGradation = EquipmentGradationEnum.Primitive,
                GearSlotType = GearSlotTypeEnum.ArmAnother,
                GearType = GearTypeEnum.Shield
            };
            var mainHand = new EquipmentIdentifierStruct
            {
                PlayerRole = role,
                EquipmentGradation = EquipmentGradationEnum.Primitive,
                GearSlotType = GearSlotTypeEnum.ArmWeapon,
                GearType = GearTypeEnum.Axe
            };
            var helmet = new EquipmentIdentifierStruct
            {
                PlayerRole = role,
                EquipmentGradation = EquipmentGradationEnum.Primitive,
                GearSlotType = GearSlotTypeEnum.Head,
                GearType = GearTypeEnum.Helmet
            };
            storage.Add(chest);
            storage.Add(shield);
            storage.Add(mainHand);
            storage.Add(helmet);

            return storage;
        }

        #endregion

        #region Storage [Score]
        /// <summary>
        /// Null until the first call to GetScores, then holds the one shared score table for the
        /// rest of the run.
        /// </summary>
        private static Dictionary<GameUnitStruct, IGameUnitSpec> _scoreConstants;
        #region Store [Penalty constant and score increment as default]
        /// <summary>
        /// Seeds a zeroed entry, GameUnitSpec(0, 0), for every active puzzle object type and then
        /// every active player role. Dictionary.Add throws ArgumentException if two of these
        /// produce equal GameUnitStruct keys.
        /// </summary>
        private static Dictionary<GameUnitStruct, IGameUnitSpec> InitScoresStorageByDefaultValues()
        {
            var objectTypes = Helper.GetActivePuzzleTypes();
            var roleTypes = Helper.GetActivePlayerTypes();
            var recordsStorage = new Dictionary<GameUnitStruct, IGameUnitSpec>();
            foreach (var objectType in objectTypes)
            {
                // Object types and player roles become keys through two different GameUnitStruct
                // constructors.
                recordsStorage.Add(new GameUnitStruct(objectType), new GameUnitSpec(0, 0));
            }

            foreach (var playerRoleEnum in roleTypes)
            {
                recordsStorage.Add(new GameUnitStruct(playerRoleEnum), new GameUnitSpec(0, 0));
            }
            return recordsStorage;
        }
        #endregion

        /// <summary>
        /// Builds the score table once and returns the same dictionary on every later call, so
        /// changes a caller makes to it are seen by all callers.
        /// </summary>
        public static Dictionary<GameUnitStruct, IGameUnitSpec> GetScores()
        {
            // This early return is what keeps the overrides below from running a second time.
            if (_scoreConstants != null) return _scoreConstants;
            _scoreConstants = InitScoresStorageByDefaultValues();
            // The indexer replaces a seeded zero entry, or adds the key if the active-type lists
            // did not include it, so these lines never throw on a missing key. The lookup relies
            // on a new GameUnitStruct comparing equal to the stored one.
            _scoreConstants[new GameUnitStruct(ObjectTypeEnum.Box)] =
                new GameUnitSpec(50, 1);
            _scoreConstants[new GameUnitStruct(ObjectTypeEnum.Door)] =
              new GameUnitSpec(60, 1);
            _scoreConstants[new GameUnitStruct(ObjectTypeEnum.Critter)] =
              new GameUnitSpec(40, 1);
            _scoreConstants[new GameUnitStruct(ObjectTypeEnum.Apple)] =
              new GameUnitSpec(20, 1);
            _scoreConstants[new GameUnitStruct(ObjectTypeEnum.Mushroom)] =
              new GameUnitSpec(30, 1);
            // Flash entries are keyed by object type and color together, so each of the five
            // colors needs its own line; a Flash of any other color keeps its seeded value or has
            // no entry.
            _scoreConstants[new GameUnitStruct(ObjectTypeEnum.Flash, ColorEnum.Blue)] =
              new GameUnitSpec(250, 1);
            _scoreConstants[new GameUnitStruct(ObjectTypeEnum.Flash, ColorEnum.Yellow)] =
              new GameUnitSpec(250, 1);
            _scoreConstants[new GameUnitStruct(ObjectTypeEnum.Flash, ColorEnum.Green)] =
              new GameUnitSpec(250, 1);
            _scoreConstants[new GameUnitStruct(ObjectTypeEnum.Flash, ColorEnum.Purple)] =
              new GameUnitSpec(250, 1);
            _scoreConstants[new GameUnitStruct(ObjectTypeEnum.Flash, ColorEnum.Red)] =
              new GameUnitSpec(250, 1);
            _scoreConstants[new GameUnitStruct(ObjectTypeEnum.VeryHeavy)] =
              new GameUnitSpec(100, 1);
            _scoreConstants[new GameUnitStruct(ObjectTypeEnum.Yoshi)] =
              new GameUnitSpec(250, 1);
            // These last two keys use ObjectTypeEnum values, not PlayerRoleEnum, so they are
            // separate from the entries seeded from player roles. MainRoleRanger is the only entry
            // whose second argument is 2.
            _scoreConstants[new GameUnitStruct(ObjectTypeEnum.EnemyUndead)] =
              new GameUnitSpec(20000, 1);
            _scoreConstants[new GameUnitStruct(ObjectTypeEnum.MainRoleRanger)] =
              new GameUnitSpec(20000, 2);
            // The table is returned only after all the overrides have been applied.
            return _scoreConstants;
        }
        #endregion
    }
}
