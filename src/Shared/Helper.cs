/*
 * The game's shared helpers: board geometry, flash directions, conversions, the sets of object types,
 * roles and sub-types with the tests between them, sounds, gear lists, resource paths, the animated
 * persons' placement, coroutine waits and the level's loss rule. Some are extension methods.
 */
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System;
using Assets.Scripts.Animation.Commands;
using Assets.Scripts.Animation;
using Assets.Scripts.AppEngine.Infrascructure.User;
using Assets.Scripts.Audio;
using Assets.Scripts.Configuration.Constants;
using Assets.Scripts.Configuration.PredefinedCollections;
using Assets.Scripts.Configuration;
using Assets.Scripts.Extensions;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels;
using UnityEngine;

namespace Assets.Scripts.Shared
{
    /// <summary>
    /// Helper keeps no fields of its own, and the type lists and arrays below are built new on
    /// every call, so a caller may change what it gets. Several switches below name the same
    /// fifteen enemies and must be kept in step when an enemy is added: both ConvertToEnemyRole
    /// overloads, GetAnimatedEnemyDefaultPosition, GetAnimationDelayTime and
    /// GetAnimatedPlayerAppearingContext.
    /// </summary>
    public static class Helper
    {
        #region Grid bounds

        public static bool CheckPointInsideGrid(Point point, int dimX, int dimY)
        {
            // Bounds are [0, dimX) by [0, dimY). On an 8 by 8 grid, (7,7) is inside, while (8,0)
            // and (-1,3) are outside.
            return point.X > -1 && point.X < dimX && point.Y > -1 && point.Y < dimY;
        }

        /// <summary>
        /// True when a ray from the start point in the given direction has at least one cell of
        /// the grid after the start; false for a direction with no vector.
        /// </summary>
        public static bool CheckIsValidRayParticlesByOutOfGrid(Point startPoint, FlashDirectionEnum flashDirection,
            GridDimension dimension)
        {
            // Only the first cell past the start is tested. On an 8 by 8 grid, start (7,3) going
            // right reaches (8,3), which is outside, so the result is false. Going left it reaches
            // (6,3), so the result is true.
            var step = flashDirection.GetDirectionVectorByFlashDirectionType();
            // A zero step would test the start cell itself, so it is rejected before the grid
            // test.
            if (step.X == 0 && step.Y == 0)
            {
                return false;
            }
            var nextPoint = new Point(startPoint.X + step.X, startPoint.Y + step.Y);
            return CheckPointInsideGrid(nextPoint, dimension.DimX, dimension.DimY);
        }

        #endregion

        #region Grid points

        /// <summary>
        /// Every cell of the grid, column by column.
        /// </summary>
        public static List<Point> GetAllPointsInGrid(int dimX, int dimY)
        {
            // Capacity is dimX * dimY. With one size negative and the other positive the product
            // is negative, and the List constructor throws ArgumentOutOfRangeException. A zero
            // size, or two negative sizes, gives an empty list instead.
            var result = new List<Point>(dimX * dimY);
            // x is the outer loop, so cells come column by column: a 2 by 3 grid gives (0,0),
            // (0,1), (0,2), (1,0), (1,1), (1,2). Index i is therefore cell (i / dimY, i % dimY).
            for (var x = 0; x < dimX; x++)
            {
                for (var y = 0; y < dimY; y++)
                {
                    result.Add(new Point(x, y));
                }
            }
            return result;
        }

        public static Point[] GetAllPointsInGrid(GridDimension dimension)
        {
            // The order is the same as the list overload's; ToArray makes one more copy.
            return GetAllPointsInGrid(dimension.DimX, dimension.DimY).ToArray();
        }

        /// <summary>
        /// The cells of the rectangle between two corner cells, both included.
        /// </summary>
        public static Point[] GetAreaPoints(Point firstPoint, Point lastPoint)
        {
            var result = new List<Point>();
            // Both corners are included and x is the outer loop. If the first corner exceeds the
            // last on either axis the loops never run and the array is empty. Corners (1,1) and
            // (2,3) give six cells, from (1,1) to (2,3). Nothing checks the grid bounds.
            for (var x = firstPoint.X; x <= lastPoint.X; x++)
            {
                for (var y = firstPoint.Y; y <= lastPoint.Y; y++)
                {
                    result.Add(new Point(x, y));
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// The cells of the point's row.
        /// </summary>
        public static List<Point> GetRowPoints(Point point, int dimX)
        {
            // Only point.Y is read and point.X has no effect. The row always spans 0 to dimX - 1,
            // with no check that Y lies on the grid.
            var result = new List<Point>(dimX);
            for (var x = 0; x < dimX; x++)
            {
                result.Add(new Point(x, point.Y));
            }
            return result;
        }

        /// <summary>
        /// The cells of the point's row and column; the point itself once.
        /// </summary>
        public static List<Point> GetCrossPoints(Point point, int dimX, int dimY)
        {
            // The row already holds the point, so the column skips y == point.Y. An 8 by 8 grid
            // gives 8 + 7 = 15 cells: the row first, then the rest of the column from bottom to
            // top.
            var result = GetRowPoints(point, dimX);
            for (var y = 0; y < dimY; y++)
            {
                if (y != point.Y)
                {
                    result.Add(new Point(point.X, y));
                }
            }
            return result;
        }

        /// <summary>
        /// The eight cells around the point, with no bounds check.
        /// </summary>
        public static List<Point> GetSquareNeighboursAroundPoint(this Point keyPoint)
        {
            // Offsets come column by column: (-1,-1), (-1,0), (-1,1), (0,-1), (0,1), (1,-1),
            // (1,0), (1,1). Cells off the grid are kept, negative ones included, so callers
            // outside a grid context must filter them.
            var result = new List<Point>(8);
            for (var dx = -1; dx <= 1; dx++)
            {
                for (var dy = -1; dy <= 1; dy++)
                {
                    if (dx == 0 && dy == 0)
                    {
                        continue;
                    }
                    result.Add(new Point(keyPoint.X + dx, keyPoint.Y + dy));
                }
            }
            return result;
        }

        /// <summary>
        /// The cells around the point that lie inside the grid.
        /// </summary>
        public static List<Point> GetSquareNeighboursAroundPoint(Point keyPoint, int dimX, int dimY)
        {
            // The one-argument call binds to the extension above, and FindAll keeps the in-grid
            // cells in the same order. The corner (0,0) keeps three cells: (0,1), (1,0) and (1,1).
            return GetSquareNeighboursAroundPoint(keyPoint).FindAll(o => CheckPointInsideGrid(o, dimX, dimY));
        }

        public static List<Point> GetSquareNeighboursAroundPoint(Point keyPoint, GridDimension dimension)
        {
            // Unpacks the dimension and returns the same cells, in the same order, as the int
            // overload.
            return GetSquareNeighboursAroundPoint(keyPoint, dimension.DimX, dimension.DimY);
        }

        /// <summary>
        /// The cells of the 5x5 square around the point that lie inside the grid, without the point.
        /// </summary>
        public static List<Point> GetBigSquareNeighboursAroundPoint(Point keyPoint, int dimX, int dimY)
        {
            // The result holds at most 24 cells, the 5 by 5 square minus its centre. At a corner
            // such as (0,0) only the 3 by 3 block toward the grid survives, which is 8 cells.
            var result = new List<Point>(24);
            for (var dx = -2; dx <= 2; dx++)
            {
                for (var dy = -2; dy <= 2; dy++)
                {
                    if (dx == 0 && dy == 0)
                    {
                        continue;
                    }
                    var point = new Point(keyPoint.X + dx, keyPoint.Y + dy);
                    if (CheckPointInsideGrid(point, dimX, dimY))
                    {
                        result.Add(point);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The steps to the eight neighbouring cells, used to walk from a cell to its neighbours.
        /// </summary>
        public static List<Point> GetOneStepSearchingPointsList()
        {
            // A new list is built on each call, in clockwise order with y pointing up: up,
            // up-right, right, down-right, down, down-left, left, up-left. It holds offsets rather
            // than cells, so a caller adds each one to its own point and checks the bounds itself.
            return new List<Point>
            {
                new Point(0, 1),
                new Point(1, 1),
                new Point(1, 0),
                new Point(1, -1),
                new Point(0, -1),
                new Point(-1, -1),
                new Point(-1, 0),
                new Point(-1, 1)
            };
        }

        /// <summary>
        /// The up-right diagonal that starts at column x of the bottom row.
        /// </summary>
        public static List<Point> GetDiagonalPointsX(int x, int dimX, int dimY)
        {
            var result = new List<Point>();
            // Starts at (x, 0) and steps (+1,+1) until either edge is reached. On a 5 by 4 grid, x
            // = 2 gives (2,0), (3,1), (4,2) and stops at dimX. The length is min(dimX - x, dimY).
            // A negative x yields cells off the grid, such as (-1,0).
            for (var k = 0; x + k < dimX && k < dimY; k++)
            {
                result.Add(new Point(x + k, k));
            }
            return result;
        }

        /// <summary>
        /// The up-right diagonal that starts at row y of the left column.
        /// </summary>
        public static List<Point> GetDiagonalPointsY(int y, int dimX, int dimY)
        {
            var result = new List<Point>();
            // Starts at (0, y) and steps (+1,+1). On a 5 by 4 grid, y = 1 gives (0,1), (1,2),
            // (2,3) and stops at dimY. With y = 0 it gives the same main diagonal as
            // GetDiagonalPointsX(0).
            for (var k = 0; k < dimX && y + k < dimY; k++)
            {
                result.Add(new Point(k, y + k));
            }
            return result;
        }

        /// <summary>
        /// The cells of a ray from the start point (included), stepping by the direction vector,
        /// while they stay within [startX, dimX) x [startY, dimY).
        /// </summary>
        public static List<Point> GetArbitraryRowPointsList(Point startPoint, int dimX, int dimY,
            Vector3 direction, int startX, int startY)
        {
            var result = new List<Point>();
            // Each component rounds to a whole step with Mathf.RoundToInt, which sends halves to
            // the even number. So (0.6, -0.4) steps (1,0), and (0.5, 0.5) rounds to (0,0).
            var stepX = Mathf.RoundToInt(direction.x);
            var stepY = Mathf.RoundToInt(direction.y);
            // A zero step would never leave the bounds and the loop below would not end, so an
            // empty list is returned instead.
            if (stepX == 0 && stepY == 0)
            {
                return result;
            }
            var point = startPoint;
            // The lower bounds startX and startY are inclusive, and dimX and dimY are exclusive.
            // Start (2,2) with direction (1,1) and bounds 0 to 5 on both axes gives (2,2), (3,3),
            // (4,4). A start outside the bounds gives an empty list, not even the start.
            while (point.X >= startX && point.X < dimX && point.Y >= startY && point.Y < dimY)
            {
                result.Add(point);
                point = new Point(point.X + stepX, point.Y + stepY);
            }
            return result;
        }

        /// <summary>
        /// Evenly spaced positions from the source to the target, both included.
        /// </summary>
        public static List<FloatPoint> GetPositionsList(FloatPoint sourcePosition, FloatPoint targetPosition, int steps)
        {
            // Returns steps + 1 points, and steps must be at least 1. With steps = 0 the ratio is
            // 0f / 0, which is NaN in float, so the single point has NaN coordinates. Steps of -1
            // give an empty list, and -2 or less makes the capacity negative, so the constructor
            // throws.
            var result = new List<FloatPoint>(steps + 1);
            for (var i = 0; i <= steps; i++)
            {
                // The float cast keeps the division from truncating. From (0,0) to (4,2) in 2
                // steps, the ratios 0, 0.5 and 1 give (0,0), (2,1), (4,2).
                var ratio = (float)i / steps;
                result.Add(new FloatPoint(
                    sourcePosition.X + (targetPosition.X - sourcePosition.X) * ratio,
                    sourcePosition.Y + (targetPosition.Y - sourcePosition.Y) * ratio));
            }
            return result;
        }

        #endregion

        #region Directions

        /// <summary>
        /// The flash direction of a vector by the signs of its components: a straight direction
        /// when one component is zero, a quadrant otherwise, Undefined for the zero vector.
        /// </summary>
        public static FlashDirectionEnum GetFlashDirectionType(this Vector3 direction)
        {
            // Math.Sign throws ArithmeticException for a NaN float, so a NaN component throws
            // here. Only the signs count and z is ignored, so (0.01, 5) is QuadrantFirst, not
            // vertical.
            var signX = Math.Sign(direction.x);
            var signY = Math.Sign(direction.y);

            if (signX == 0 && signY == 0) return FlashDirectionEnum.Undefined;
            // A straight direction wins only when the other component is exactly zero. A vector
            // with both signs set falls through to the quadrant tests.
            if (signY == 0) return signX > 0 ? FlashDirectionEnum.ParticleHorizontRight : FlashDirectionEnum.ParticleHorizontLeft;
            if (signX == 0) return signY > 0 ? FlashDirectionEnum.ParticleVerticalTop : FlashDirectionEnum.ParticleVerticalBottom;
            // For example, (2, -3) has signX 1 and signY -1, which gives ParticleQuadrantFourth;
            // (-2, 3) gives ParticleQuadrantSecond.
            if (signX > 0) return signY > 0 ? FlashDirectionEnum.ParticleQuadrantFirst : FlashDirectionEnum.ParticleQuadrantFourth;
            return signY > 0 ? FlashDirectionEnum.ParticleQuadrantSecond : FlashDirectionEnum.ParticleQuadrantThird;
        }

        public static FlashDirectionEnum GetFlashDirectionType(Vector direction)
        {
            // Converts with ToVector3 and applies the same sign rules to the result.
            return GetFlashDirectionType(direction.ToVector3());
        }

        /// <summary>
        /// The quadrant (1 to 4, counter-clockwise from up-right) of a diagonal vector, or 0 when
        /// the vector lies on an axis.
        /// </summary>
        public static int GetQuadrant(this Vector3 direction)
        {
            var signX = Math.Sign(direction.x);
            var signY = Math.Sign(direction.y);

            // A vector on an axis gives 0, not a quadrant: (3, 0) and (0, -2) both give 0, while
            // (-1, -4) gives 3.
            if (signX == 0 || signY == 0) return 0;
            if (signX > 0) return signY > 0 ? 1 : 4;
            return signY > 0 ? 2 : 3;
        }

        /// <summary>
        /// The one-cell step of a flash direction; the default vector for the others.
        /// </summary>
        public static Vector GetDirectionVectorByFlashDirectionType(this FlashDirectionEnum flashDirection)
        {
            // For the eight directions this is the inverse of GetFlashDirectionType. (1,1) maps to
            // QuadrantFirst and back to (1,1), so a round trip keeps the direction.
            switch (flashDirection)
            {
                case FlashDirectionEnum.ParticleQuadrantFirst:
                    return new Vector(1, 1);
                case FlashDirectionEnum.ParticleQuadrantSecond:
                    return new Vector(-1, 1);
                case FlashDirectionEnum.ParticleQuadrantThird:
                    return new Vector(-1, -1);
                case FlashDirectionEnum.ParticleQuadrantFourth:
                    return new Vector(1, -1);
                case FlashDirectionEnum.ParticleHorizontRight:
                    return new Vector(1, 0);
                case FlashDirectionEnum.ParticleHorizontLeft:
                    return new Vector(-1, 0);
                case FlashDirectionEnum.ParticleVerticalTop:
                    return new Vector(0, 1);
                case FlashDirectionEnum.ParticleVerticalBottom:
                    return new Vector(0, -1);
                default:
                    // Undefined, and any value not listed, give Vector.Default rather than an
                    // exception. CheckIsValidRayParticlesByOutOfGrid treats a step of (0,0) as no
                    // ray.
                    return Vector.Default;
            }
        }

        /// <summary>
        /// The step between the last two tracked points; zero for a shorter track.
        /// </summary>
        public static Vector3 GetDirectionVectorByLastPoints(List<Point> trackedPoints)
        {
            // A null list throws on Count. The step need not be one cell: a track ending (2,2),
            // (3,2), (4,3) gives (1,1,0), but a jump from (2,2) to (5,2) gives (3,0,0).
            var count = trackedPoints.Count;
            if (count < 2)
            {
                return Vector3.zero;
            }
            var last = trackedPoints[count - 1];
            var previous = trackedPoints[count - 2];
            return new Vector3(last.X - previous.X, last.Y - previous.Y, 0f);
        }

        public static Vector3 GetReverseVector(Vector3 vector)
        {
            // Every component is negated, z included, so (1, -2, 0) becomes (-1, 2, 0).
            return -vector;
        }

        public static Vector GetVectorByVector3(Vector3 vector)
        {
            // Halves round to even, so (0.5, 1.5) becomes (0, 2) and (-0.5, 2.5) becomes (0, 2). z
            // is dropped.
            return new Vector(Mathf.RoundToInt(vector.x), Mathf.RoundToInt(vector.y));
        }

        #endregion

        #region Conversions

        /// <summary>
        /// The engine colour of a piece colour, as the pool manager gives it.
        /// </summary>
        public static Color ConvertToSystemColor(this ColorEnum color)
        {
            // The colour comes from PoolManager.GetSimpleColor, so that method, not this class,
            // decides the result.
            return PoolManager.GetSimpleColor(color);
        }

        public static FloatPoint AdeptPosition(Point point)
        {
            // Gives the same result as ConvertToFloatPoint: cell (3,4) becomes (3f, 4f).
            return new FloatPoint(point.X, point.Y);
        }

        public static FloatPoint ConvertToFloatPoint(Point point)
        {
            return new FloatPoint(point.X, point.Y);
        }

        /// <summary>
        /// The nearest cell to a position.
        /// </summary>
        public static Point ConvertToIntPoint(FloatPoint point)
        {
            // Rounds with halves to even, so (2.5, 3.5) gives cell (2, 4). A cell turned into a
            // FloatPoint by ConvertToFloatPoint and back is unchanged.
            return new Point(Mathf.RoundToInt(point.X), Mathf.RoundToInt(point.Y));
        }

        public static List<T> ConvertArrayToList<T>(this T[] array)
        {
            // Copies into a new list, so later changes to the array or the list do not show in the
            // other. A null array makes the List constructor throw ArgumentNullException.
            return new List<T>(array);
        }

        public static T[] ConvertListToArray<T>(List<T> list)
        {
            // The array is a copy, so later changes to the list do not reach it.
            return list.ToArray();
        }

        public static TKey[] CopyToArrayFromDictionaryKeys<TKey, TValue>(IDictionary<TKey, TValue> dictionary)
        {
            // Sized to Count, so CopyTo fills it exactly, in the dictionary's enumeration order.
            // For a Dictionary<TKey,TValue> the Keys and Values orders match, so while the
            // dictionary is unchanged, index i here and in CopyToArrayFromDictionaryValues form
            // one pair.
            var result = new TKey[dictionary.Count];
            dictionary.Keys.CopyTo(result, 0);
            return result;
        }

        public static TValue[] CopyToArrayFromDictionaryValues<TKey, TValue>(IDictionary<TKey, TValue> dictionary)
        {
            var result = new TValue[dictionary.Count];
            dictionary.Values.CopyTo(result, 0);
            return result;
        }

        /// <summary>
        /// The dictionary's pairs with each probability reduced to its drop chance.
        /// </summary>
        public static KeyValuePair<TKey, float>[] GetKeyValuePairsArray<TKey>(IDictionary<TKey, Probability> dictionary)
        {
            // Pairs keep the dictionary's enumeration order, and only DropChance is taken from
            // each Probability; a null Probability throws.
            return dictionary.Select(o => new KeyValuePair<TKey, float>(o.Key, o.Value.DropChance)).ToArray();
        }

        #endregion

        #region Piece rules

        /// <summary>
        /// Power-ups take every board piece but obstacles; effects and added components are not
        /// pieces.
        /// </summary>
        public static bool IsValidToRemoveByPowerUp(ObjectGroupEnum objectGroup)
        {
            // Any group not named here counts as removable, including Rune, Enemy, PowerUps,
            // Special, HumanoidIced and any group added to ObjectGroupEnum later. A new group of
            // non-pieces must be listed here to be spared.
            switch (objectGroup)
            {
                case ObjectGroupEnum.Obstacle:
                case ObjectGroupEnum.Boss:
                case ObjectGroupEnum.Undefined:
                case ObjectGroupEnum.Flash:
                case ObjectGroupEnum.FlashSystem:
                case ObjectGroupEnum.AddedComponent:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Reshuffles move every board piece but obstacles, which keep their cells.
        /// </summary>
        public static bool IsValidToRemoveByReshuffling(ObjectGroupEnum objectGroup)
        {
            // Lists the same six groups as the power-up rule, but in a separate switch, so
            // changing one rule does not change the other.
            switch (objectGroup)
            {
                case ObjectGroupEnum.Obstacle:
                case ObjectGroupEnum.Boss:
                case ObjectGroupEnum.Undefined:
                case ObjectGroupEnum.Flash:
                case ObjectGroupEnum.FlashSystem:
                case ObjectGroupEnum.AddedComponent:
                    return false;
                default:
                    return true;
            }
        }

        #endregion

        #region Waits

        public static IEnumerator WaitTimeWithAction(Action action, float time)
        {
            // WaitForSeconds runs on scaled game time, so with Time.timeScale at 0 the action
            // waits until time runs again. The enumerator does nothing unless it is started with
            // StartCoroutine.
            yield return new WaitForSeconds(time);
            action();
        }

        public static IEnumerator WaitTimeWithAction<T>(Action<T> action, T argument, float time)
        {
            // The argument is captured when the coroutine is created, so the action receives that
            // value even if the caller's variable changes during the wait.
            yield return new WaitForSeconds(time);
            action(argument);
        }

        /// <summary>
        /// Waits a frame, then while any stored object moves along its own track, then runs the
        /// action.
        /// </summary>
        public static IEnumerator WaitWhileMovementOwnTrack<T>(Action action, IObjectStorage<T> objectsStorage)
            where T : PuzzleGameObject
        {
            // The first check runs on the next frame. The action therefore never runs in the frame
            // that starts the coroutine, even when nothing is moving.
            yield return null;
            // Polls once per frame with no time limit, so if an object never leaves its track the
            // action never runs.
            while (objectsStorage.IsObjectsAtMoveOwnTrack())
            {
                yield return null;
            }
            action();
        }

        /// <summary>
        /// Waits a frame, then while any stored object plays its fall-down effect, then runs the
        /// action.
        /// </summary>
        public static IEnumerator WaitWhileFallDown<T>(Action action, IObjectStorage<T> objectsStorage)
            where T : PuzzleGameObject
        {
            // Skips a frame and polls each frame, as the track wait does, but checks the fall-down
            // state instead.
            yield return null;
            while (objectsStorage.IsObjectsAtFallDown())
            {
                yield return null;
            }
            action();
        }

        #endregion

        #region Level rules

        /// <summary>
        /// Whether the player has energy left to start a level.
        /// </summary>
        public static bool IsCanPlayLevel()
        {
            // The test is strictly greater than zero, so an energy total of 0 or below blocks the
            // level.
            return UserProfileManager.Instance.Energy.TotalValue > 0;
        }

        /// <summary>
        /// Whether the moves or time spent (stats) have reached the level's limit; the fail type
        /// says which one.
        /// </summary>
        public static bool IsLossLevel(LevelObjectiveLimitation stats, LevelObjectiveLimitation restriction,
            out LevelFailTypeEnum levelFailType)
        {
            // The fail type is set first, so it holds a defined value on every path, Undefined on
            // a false result.
            levelFailType = LevelFailTypeEnum.Undefined;
            var limitationType = restriction.LimitationType;

            // Moves are tested before time, so under MovesAndTime with both limits reached the
            // result is EndedMoves. The test is >=, so with a limit of 20 moves the 20th move
            // already loses.
            if (limitationType == LevelObjectiveLimitationEnum.Moves ||
                limitationType == LevelObjectiveLimitationEnum.MovesAndTime)
            {
                if (stats.MovesAmount >= restriction.MovesAmount)
                {
                    levelFailType = LevelFailTypeEnum.EndedMoves;
                    return true;
                }
            }

            // A limitation type other than Moves, Time or MovesAndTime passes both tests and never
            // loses here.
            if (limitationType == LevelObjectiveLimitationEnum.Time ||
                limitationType == LevelObjectiveLimitationEnum.MovesAndTime)
            {
                if (stats.TimeAmount >= restriction.TimeAmount)
                {
                    levelFailType = LevelFailTypeEnum.EndedTime;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The objective key of a piece counted by its texture and colour.
        /// </summary>
        public static LevelObjectiveIdentifier GetInstanseObjectiveIdentifier(BackgroundTextureEnum backgroundTexture,
            ColorEnum color)
        {
            return new LevelObjectiveIdentifier(backgroundTexture, color);
        }

        /// <summary>
        /// The first pair of an objective dictionary, the one shown as the level's progress.
        /// </summary>
        public static KeyValuePair<LevelObjectiveIdentifier, int> GetPrimaryKeyValuePair(
            this IDictionary<LevelObjectiveIdentifier, int> dictionary)
        {
            // First throws InvalidOperationException on an empty dictionary. Which pair comes
            // first follows the dictionary's enumeration order, not any ordering of the keys.
            return dictionary.First();
        }

        #endregion

        public static void DebugPrint(object message)
        {
            Debug.Log(message);
        }
    

        #region Default arrays

        /// <summary>
        /// The five colours of runes and coloured pieces.
        /// </summary>
        public static ColorEnum[] ColorsDefaultArray
        {
            get
            {
                // Returns a new array on every read, so a caller can sort or change it without
                // affecting other callers.
                return new[]
                {
                    ColorEnum.Red,
                    ColorEnum.Green,
                    ColorEnum.Blue,
                    ColorEnum.Yellow,
                    ColorEnum.Purple
                };
            }
        }

        /// <summary>
        /// Every defined location.
        /// </summary>
        public static LocationTypeEnum[] LocationsDefaultArray
        {
            get
            {
                // Also a new array on each read; GetValidLocationsForScroller returns these same
                // four locations.
                return new[]
                {
                    LocationTypeEnum.Forest,
                    LocationTypeEnum.Lava,
                    LocationTypeEnum.Desert,
                    LocationTypeEnum.Underground
                };
            }
        }

        #endregion

        #region Object types

        public static ObjectTypeEnum[] GetRunesTypes()
        {
            // The five runes follow the colour order of ColorsDefaultArray (red, green, blue,
            // yellow, purple), so index i of one array matches index i of the other.
            return new[]
            {
                ObjectTypeEnum.RuneRed,
                ObjectTypeEnum.RuneGreen,
                ObjectTypeEnum.RuneBlue,
                ObjectTypeEnum.RuneYellow,
                ObjectTypeEnum.RunePurple
            };
        }

        /// <summary>
        /// The enemies that appear as pieces on the puzzle grid.
        /// </summary>
        public static ObjectTypeEnum[] GetEnemyPuzzleTypes()
        {
            // Fifteen enemies. The same fifteen appear in GetEnemyRolesTypes and in both
            // ConvertToEnemyRole switches, so an enemy added here needs those too, or its
            // conversion throws.
            return new[]
            {
                ObjectTypeEnum.EnemySkeleton,
                ObjectTypeEnum.EnemySkeletonSoldier,
                ObjectTypeEnum.EnemySkeletonArcher,
                ObjectTypeEnum.EnemyUndead,
                ObjectTypeEnum.EnemyUndeadBrute,
                ObjectTypeEnum.EnemyGhost,
                ObjectTypeEnum.EnemyBrigandArcher,
                ObjectTypeEnum.EnemyCaveTroll,
                ObjectTypeEnum.EnemyForestGoblin,
                ObjectTypeEnum.EnemyForestElfArcher,
                ObjectTypeEnum.EnemyRockMonster,
                ObjectTypeEnum.EnemyDesertOrcArcher,
                ObjectTypeEnum.EnemyOgre,
                ObjectTypeEnum.EnemyFireDragon,
                ObjectTypeEnum.EnemyImp
            };
        }

        /// <summary>
        /// The warrior and ranger power-ups, which have coloured textures.
        /// </summary>
        public static ObjectTypeEnum[] GetPowerUpTypes()
        {
            // Only warrior and ranger power-ups are listed. The PowerUpMage types that
            // GetPowerUpConstant knows are not in this set, so GetTypesByGroup(PowerUps) and
            // GetActivePuzzleTypes leave them out.
            return new[]
            {
                ObjectTypeEnum.PowerUpWarriorMatch5,
                ObjectTypeEnum.PowerUpWarriorMatch6,
                ObjectTypeEnum.PowerUpWarriorMatch7,
                ObjectTypeEnum.PowerUpRangerMatch5,
                ObjectTypeEnum.PowerUpRangerMatch6,
                ObjectTypeEnum.PowerUpRangerMatch7
            };
        }

        private static ObjectTypeEnum[] GetObstacleTypes()
        {
            // Eleven obstacle types, and IsObstacleValidIdentifier rejects any type not in this
            // array. RunicDoorKey is not here; GetActivePuzzleTypes adds it on its own.
            return new[]
            {
                ObjectTypeEnum.RunicDoor,
                ObjectTypeEnum.Prison,
                ObjectTypeEnum.ObstacleSpaceTextured,
                ObjectTypeEnum.ObstacleSpaceEmpty,
                ObjectTypeEnum.ObstacleSpaceBordered,
                ObjectTypeEnum.ObstacleDigging,
                ObjectTypeEnum.ObstacleThreePartsBreakable,
                ObjectTypeEnum.ObstacleRunicChest,
                ObjectTypeEnum.ObstacleSlime,
                ObjectTypeEnum.ObstacleSlimeClassic,
                ObjectTypeEnum.ObstaclePocket
            };
        }

        private static ObjectTypeEnum[] GetSpecialTypes()
        {
            // Nine special types. HumanoidIced is both here and its own group in GetTypesByGroup;
            // GetActivePuzzleTypes adds only the specials, so it lists HumanoidIced once.
            return new[]
            {
                ObjectTypeEnum.SpecialDropping,
                ObjectTypeEnum.HealthPotion,
                ObjectTypeEnum.SoftCurrency,
                ObjectTypeEnum.HardCurrency,
                ObjectTypeEnum.SpecialCollect1Match,
                ObjectTypeEnum.Collect2WoW1,
                ObjectTypeEnum.Collect2WoW2,
                ObjectTypeEnum.Collect2WoW3,
                ObjectTypeEnum.HumanoidIced
            };
        }

        /// <summary>
        /// The object types of one group.
        /// </summary>
        public static ObjectTypeEnum[] GetTypesByGroup(ObjectGroupEnum objectGroup)
        {
            // Groups not listed, such as Flash, FlashSystem, Boss or Undefined, throw a
            // UnityException instead of returning an empty array.
            switch (objectGroup)
            {
                case ObjectGroupEnum.Rune:
                    return GetRunesTypes();
                case ObjectGroupEnum.Enemy:
                    return GetEnemyPuzzleTypes();
                case ObjectGroupEnum.PowerUps:
                    return GetPowerUpTypes();
                case ObjectGroupEnum.Obstacle:
                    return GetObstacleTypes();
                case ObjectGroupEnum.Special:
                    return GetSpecialTypes();
                case ObjectGroupEnum.HumanoidIced:
                    return new[] { ObjectTypeEnum.HumanoidIced };
                default:
                    throw new UnityException(ErrorMessages.ErrorNoValidGroupTypes);
            }
        }

        /// <summary>
        /// Every object type played on the puzzle grid.
        /// </summary>
        public static ObjectTypeEnum[] GetActivePuzzleTypes()
        {
            // 5 runes + 15 enemies + 6 power-ups + 11 obstacles + 9 specials + the key = 47 types.
            // There are no duplicates, because each list holds distinct types and no type appears
            // in two lists.
            var result = new List<ObjectTypeEnum>();
            result.AddRange(GetRunesTypes());
            result.AddRange(GetEnemyPuzzleTypes());
            result.AddRange(GetPowerUpTypes());
            result.AddRange(GetObstacleTypes());
            result.AddRange(GetSpecialTypes());
            result.Add(ObjectTypeEnum.RunicDoorKey);
            return result.ToArray();
        }

        /// <summary>
        /// The ten independent effects, in the order of their prefabs EAI_Effect_1..10.
        /// </summary>
        public static ObjectTypeEnum[] GetSelreliaEffectsTypes()
        {
            return new[]
            {
                ObjectTypeEnum.EAI_Effect_1,
                ObjectTypeEnum.EAI_Effect_2,
                ObjectTypeEnum.EAI_Effect_3,
                ObjectTypeEnum.EAI_Effect_4,
                ObjectTypeEnum.EAI_Effect_5,
                ObjectTypeEnum.EAI_Effect_6,
                ObjectTypeEnum.EAI_Effect_7,
                ObjectTypeEnum.EAI_Effect_8,
                ObjectTypeEnum.EAI_Effect_9,
                ObjectTypeEnum.EAI_Effect_10
            };
        }

        public static ObjectTypeEnum[] GetHeroDisappearingEffects()
        {
            // Two hero effects. With the six enemy effects below they make up what
            // IsPlayerDisappearingEffectType accepts.
            return new[]
            {
                ObjectTypeEnum.CFXM2_SoulsEscape_Rainbow,
                ObjectTypeEnum.CFXM2_BrokenHeart
            };
        }

        public static ObjectTypeEnum[] GetEnemyDisappearingEffects()
        {
            // Six enemy effects; GetSingleFlashObjectTypes leaves them out along with the hero
            // ones.
            return new[]
            {
                ObjectTypeEnum.CFXM2_EnemyDeathGhost,
                ObjectTypeEnum.CFXM2_EnemyDeathSkull,
                ObjectTypeEnum.CFXM2_SkullEyes,
                ObjectTypeEnum.CFXM2_SkullEyes_Purple,
                ObjectTypeEnum.CFXM2_SkullRotate,
                ObjectTypeEnum.CFXM2_SkullRotate_Green
            };
        }

        /// <summary>
        /// The cartoon effects that play on their own as a single flash: all but the persons'
        /// appearing and disappearing effects.
        /// </summary>
        public static ObjectTypeEnum[] GetSingleFlashObjectTypes()
        {
            var result = new List<ObjectTypeEnum>();
            // Walks the numeric range of ObjectTypeEnum from CFXM3_Fireball_A to
            // CFXM2_SoulsEscape_Rainbow, both included, in ascending value, so the result depends
            // on the enum's numbering, not on its names.
            for (var value = (int)ObjectTypeEnum.CFXM3_Fireball_A;
                 value <= (int)ObjectTypeEnum.CFXM2_SoulsEscape_Rainbow;
                 value++)
            {
                var objectType = (ObjectTypeEnum)value;
                // Keeps the range's cartoon effects, minus the two ResurrectionLight appearing
                // effects and the eight disappearing ones. SoulsEscape_Rainbow, the range's last
                // value, is itself a hero disappearing effect and so is never kept.
                if (objectType.IsCartoonPackEffectType() &&
                    !objectType.IsPlayerAppearingEffectType() &&
                    !objectType.IsPlayerDisappearingEffectType())
                {
                    result.Add(objectType);
                }
            }
            return result.ToArray();
        }

        #endregion

        #region Object type tests

        public static bool IsRuneType(this ObjectTypeEnum objectType)
        {
            // Builds the rune array and scans it on every call; the other type tests in this
            // region do the same with their arrays.
            return GetRunesTypes().Contains(objectType);
        }

        public static bool IsEnemyType(this ObjectTypeEnum objectType)
        {
            // This overload extends ObjectTypeEnum, and the one of the same name below extends
            // PlayerRoleEnum and also accepts EnemyAbstract. The receiver's type decides which one
            // runs.
            return GetEnemyPuzzleTypes().Contains(objectType);
        }

        /// <summary>
        /// True for the abstract types that stand for any rune, obstacle, enemy or special.
        /// </summary>
        public static bool IsAbstractType(this ObjectTypeEnum objectType)
        {
            // No concrete list holds these four. IsRuneType(RuneAbstract) is false, and
            // GetActivePuzzleTypes leaves all four out.
            return objectType == ObjectTypeEnum.RuneAbstract ||
                   objectType == ObjectTypeEnum.ObstacleAbstract ||
                   objectType == ObjectTypeEnum.EnemyAbstract ||
                   objectType == ObjectTypeEnum.SpecialAbstract;
        }

        public static bool IsSelreliaBranenoIndependentEffect(this ObjectTypeEnum objectType)
        {
            // Tests against the ten effects of GetSelreliaEffectsTypes. IsCartoonPackEffectType
            // excludes them even when their values fall inside the Cartoon range.
            return GetSelreliaEffectsTypes().Contains(objectType);
        }

        /// <summary>
        /// True when the flash configuration's particle is an independent effect.
        /// </summary>
        public static bool IsElbeVexIndependentEffect(FlashConfiguration flashConfiguration)
        {
            // Only ParticleBase is tested; ExplosionBase does not affect the answer.
            return flashConfiguration.ParticleBase.IsSelreliaBranenoIndependentEffect();
        }

        /// <summary>
        /// True for the Cartoon FX effects (the CFXM, CFXM2 and CFXM3 series).
        /// </summary>
        public static bool IsCartoonPackEffectType(this ObjectTypeEnum objectType)
        {
            // Enum comparison uses the underlying values. Every type numbered from
            // CFXM3_Fireball_A to CFXM2_SoulsEscape_Rainbow counts, apart from the ten independent
            // effects, so a type added inside that numeric range joins the Cartoon set.
            return objectType >= ObjectTypeEnum.CFXM3_Fireball_A &&
                   objectType <= ObjectTypeEnum.CFXM2_SoulsEscape_Rainbow &&
                   !objectType.IsSelreliaBranenoIndependentEffect();
        }

        public static bool IsPlayerAppearingEffectType(this ObjectTypeEnum objectType)
        {
            // Two appearing effects, a plain circle and a purple one; GetSingleFlashObjectTypes
            // leaves both out.
            return objectType == ObjectTypeEnum.CFXM3_ResurrectionLight_Circle ||
                   objectType == ObjectTypeEnum.CFXM3_ResurrectionLight_Circle_Purple;
        }

        public static bool IsPlayerDisappearingEffectType(this ObjectTypeEnum objectType)
        {
            // Eight effects in all, two hero ones and six enemy ones; both arrays are built on
            // each call.
            return GetHeroDisappearingEffects().Contains(objectType) ||
                   GetEnemyDisappearingEffects().Contains(objectType);
        }

        public static bool IsEqualGroupType(ObjectGroupEnum objectGroup, ObjectGroupEnum otherGroup)
        {
            return objectGroup == otherGroup;
        }

        /// <summary>
        /// An obstacle identifier with the texture, colour or location its type needs.
        /// </summary>
        public static bool IsObstacleValidIdentifier(this ObjectTypeIdentifier identifier)
        {
            var objectType = identifier.ObjectType;
            // A type outside the eleven obstacles is false before any of its fields are looked at.
            if (!GetObstacleTypes().Contains(objectType))
            {
                return false;
            }

            switch (objectType)
            {
                case ObjectTypeEnum.ObstacleDigging:
                    // IsValidBackgroundTexture accepts Undefined for every type, so the second
                    // test is what rejects a digging with no texture: Digging_1 passes and
                    // Undefined fails.
                    return objectType.IsValidBackgroundTexture(identifier.BackTexture) &&
                           identifier.BackTexture != BackgroundTextureEnum.Undefined;
                case ObjectTypeEnum.ObstacleThreePartsBreakable:
                    // Needs one of its four textures and a colour, so a crate-textured piece with
                    // an Undefined colour fails.
                    return objectType.IsValidBackgroundTexture(identifier.BackTexture) &&
                           identifier.BackTexture != BackgroundTextureEnum.Undefined &&
                           identifier.Color != ColorEnum.Undefined;
                case ObjectTypeEnum.ObstacleSpaceTextured:
                    return identifier.Location != LocationTypeEnum.Undefined;
                case ObjectTypeEnum.ObstaclePocket:
                    return identifier.Color != ColorEnum.Undefined;
                // The other obstacles, Prison among them, pass whatever their texture, colour and
                // location; Prison's texture list is not consulted here.
                default:
                    return true;
            }
        }

        /// <summary>
        /// A special identifier with the texture and colour its type needs.
        /// </summary>
        public static bool IsSpecialValidIdentifier(this ObjectTypeIdentifier identifier)
        {
            var objectType = identifier.ObjectType;
            // A type outside the nine specials is false before any of its fields are looked at.
            if (!GetSpecialTypes().Contains(objectType))
            {
                return false;
            }

            switch (objectType)
            {
                case ObjectTypeEnum.SpecialDropping:
                case ObjectTypeEnum.SpecialCollect1Match:
                case ObjectTypeEnum.HumanoidIced:
                    // These three need a defined texture from their own list and a colour. The
                    // other six specials pass with any fields.
                    return objectType.IsValidBackgroundTexture(identifier.BackTexture) &&
                           identifier.BackTexture != BackgroundTextureEnum.Undefined &&
                           identifier.Color != ColorEnum.Undefined;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Whether the object type can wear the background texture; Undefined (no texture) always
        /// can.
        /// </summary>
        public static bool IsValidBackgroundTexture(this ObjectTypeEnum objectType,
            BackgroundTextureEnum backgroundTexture)
        {
            // Undefined is accepted for every type, even one with no texture list. A caller that
            // needs a texture must test for Undefined itself, as the identifier checks above do.
            if (backgroundTexture == BackgroundTextureEnum.Undefined)
            {
                return true;
            }

            BackgroundTextureEnum[] validTextures;
            switch (objectType)
            {
                case ObjectTypeEnum.ObstacleDigging:
                    validTextures = GetDiggingSubTypesByTexture();
                    break;
                case ObjectTypeEnum.ObstacleThreePartsBreakable:
                    validTextures = GetThreePartsBreakableSubTypesByTexture();
                    break;
                case ObjectTypeEnum.SpecialDropping:
                    validTextures = GetDroppingSubTypesByTexture();
                    break;
                case ObjectTypeEnum.SpecialCollect1Match:
                    validTextures = GetCollectMatchSubTypesByTexture();
                    break;
                case ObjectTypeEnum.HumanoidIced:
                    validTextures = GetIcedHumanoidSubTypesByTexture();
                    break;
                case ObjectTypeEnum.Prison:
                    validTextures = GetFreeFromPrisonSubTypesByTexture();
                    break;
                // A type without a texture list rejects any defined texture, so RuneRed with
                // Digging_1 gives false.
                default:
                    return false;
            }
            // HumanoidIced and Prison accept the same Girl and Boy values, each checked against
            // its own array.
            return validTextures.Contains(backgroundTexture);
        }

        #endregion

        #region Sub-types by texture

        public static BackgroundTextureEnum[] GetCollectMatchSubTypesByTexture()
        {
            // Four collect textures, returned in a new array on each call, as every sub-type list
            // in this region is.
            return new[]
            {
                BackgroundTextureEnum.Colect_11,
                BackgroundTextureEnum.Colect_12,
                BackgroundTextureEnum.Colect_13,
                BackgroundTextureEnum.Colect_14
            };
        }

        public static BackgroundTextureEnum[] GetDroppingSubTypesByTexture()
        {
            return new[]
            {
                BackgroundTextureEnum.Dropping_1,
                BackgroundTextureEnum.Dropping_2
            };
        }

        public static BackgroundTextureEnum[] GetDiggingSubTypesByTexture()
        {
            return new[]
            {
                BackgroundTextureEnum.Digging_1,
                BackgroundTextureEnum.Digging_2
            };
        }

        public static BackgroundTextureEnum[] GetThreePartsBreakableSubTypesByTexture()
        {
            // Of these four, only ThreePartsBreakableBarrel gets the barrel sounds below; the
            // other three share the crate sounds.
            return new[]
            {
                BackgroundTextureEnum.ThreePartsBreakableBarrel,
                BackgroundTextureEnum.ThreePartsBreakableDerbis,
                BackgroundTextureEnum.ThreePartsBreakableChest,
                BackgroundTextureEnum.ThreePartsBreakableCrate
            };
        }

        /// <summary>
        /// The iced persons: a girl and a boy.
        /// </summary>
        public static BackgroundTextureEnum[] GetIcedHumanoidSubTypesByTexture()
        {
            return new[]
            {
                BackgroundTextureEnum.Girl,
                BackgroundTextureEnum.Boy
            };
        }

        /// <summary>
        /// The prisoners: a girl and a boy.
        /// </summary>
        public static BackgroundTextureEnum[] GetFreeFromPrisonSubTypesByTexture()
        {
            return new[]
            {
                BackgroundTextureEnum.Girl,
                BackgroundTextureEnum.Boy
            };
        }

        #endregion

        #region Player roles

        /// <summary>
        /// The heroes a player can play.
        /// </summary>
        public static PlayerRoleEnum[] GetMainRolesTypes()
        {
            // Warrior and ranger only. MainRoleMage passes IsMainRoleType but is not in this list,
            // so GetActivePlayerTypes leaves it out.
            return new[]
            {
                PlayerRoleEnum.MainRoleWarrior,
                PlayerRoleEnum.MainRoleRanger
            };
        }

        /// <summary>
        /// The enemies of the action area.
        /// </summary>
        public static PlayerRoleEnum[] GetEnemyRolesTypes()
        {
            // The same fifteen enemies as GetEnemyPuzzleTypes, but in a different order, so index
            // i here does not match index i there. ConvertToEnemyRole maps between the two one by
            // one.
            return new[]
            {
                PlayerRoleEnum.EnemySkeleton,
                PlayerRoleEnum.EnemySkeletonArcher,
                PlayerRoleEnum.EnemyForestGoblin,
                PlayerRoleEnum.EnemyUndead,
                PlayerRoleEnum.EnemyUndeadBrute,
                PlayerRoleEnum.EnemyBrigandArcher,
                PlayerRoleEnum.EnemyGhost,
                PlayerRoleEnum.EnemyImp,
                PlayerRoleEnum.EnemySkeletonSoldier,
                PlayerRoleEnum.EnemyCaveTroll,
                PlayerRoleEnum.EnemyDesertOrcArcher,
                PlayerRoleEnum.EnemyForestElfArcher,
                PlayerRoleEnum.EnemyOgre,
                PlayerRoleEnum.EnemyRockMonster,
                PlayerRoleEnum.EnemyFireDragon
            };
        }

        /// <summary>
        /// The heroes and the enemies of the action area.
        /// </summary>
        public static PlayerRoleEnum[] GetActivePlayerTypes()
        {
            // Two heroes, then fifteen enemies: seventeen roles. The abstract roles and the mage
            // are not among them.
            var result = new List<PlayerRoleEnum>();
            result.AddRange(GetMainRolesTypes());
            result.AddRange(GetEnemyRolesTypes());
            return result.ToArray();
        }

        /// <summary>
        /// True for the enemy roles, the abstract enemy included.
        /// </summary>
        public static bool IsEnemyType(this PlayerRoleEnum playerRole)
        {
            // EnemyAbstract counts as an enemy here, so CheckValidEnemyType, GetAbstractPlayerRole
            // and GetDefaultPositionForPlayer accept it as well.
            return playerRole == PlayerRoleEnum.EnemyAbstract ||
                   GetEnemyRolesTypes().Contains(playerRole);
        }

        /// <summary>
        /// True for the concrete heroes (warrior, ranger, mage); the abstract hero is not one.
        /// </summary>
        public static bool IsMainRoleType(this PlayerRoleEnum playerRole)
        {
            // Unlike the enemy test, no abstract role passes here. The mage passes even though
            // GetMainRolesTypes leaves it out.
            return playerRole == PlayerRoleEnum.MainRoleWarrior ||
                   playerRole == PlayerRoleEnum.MainRoleRanger ||
                   playerRole == PlayerRoleEnum.MainRoleMage;
        }

        public static void CheckValidEnemyType(PlayerRoleEnum playerRole)
        {
            // Throws rather than returning false, and EnemyAbstract passes.
            if (!playerRole.IsEnemyType())
            {
                throw new UnityException(ErrorMessages.ErrorNoValidEnemyType);
            }
        }

        public static void CheckValidMainRoleType(PlayerRoleEnum playerRole)
        {
            if (!playerRole.IsMainRoleType())
            {
                throw new UnityException(ErrorMessages.ErrorNoValidMainRoleType);
            }
        }

        /// <summary>
        /// HeroAbstract for a hero, EnemyAbstract for an enemy: the role whose sounds the person
        /// shares.
        /// </summary>
        public static PlayerRoleEnum GetAbstractPlayerRole(PlayerRoleEnum playerRole)
        {
            // Heroes are tested first. EnemyAbstract maps to itself; HeroAbstract is neither a
            // concrete hero nor an enemy, so it throws, as Empty and Undefined do.
            if (playerRole.IsMainRoleType())
            {
                return PlayerRoleEnum.HeroAbstract;
            }
            if (playerRole.IsEnemyType())
            {
                return PlayerRoleEnum.EnemyAbstract;
            }
            // Only the two abstract roles ever come back; every other outcome is this exception.
            throw new UnityException(ErrorMessages.ErrorCanNotDetectValidPlayerRole);
        }

        /// <summary>
        /// The action-area enemy role of a puzzle enemy.
        /// </summary>
        public static PlayerRoleEnum ConvertToEnemyRole(this ObjectTypeEnum objectType)
        {
            // Both ConvertToEnemyRole overloads share a name and differ by receiver and return
            // type. Each maps the fifteen enemies one to one, so converting there and back returns
            // the starting value.
            switch (objectType)
            {
                case ObjectTypeEnum.EnemySkeleton:
                    return PlayerRoleEnum.EnemySkeleton;
                case ObjectTypeEnum.EnemySkeletonSoldier:
                    return PlayerRoleEnum.EnemySkeletonSoldier;
                case ObjectTypeEnum.EnemySkeletonArcher:
                    return PlayerRoleEnum.EnemySkeletonArcher;
                case ObjectTypeEnum.EnemyUndead:
                    return PlayerRoleEnum.EnemyUndead;
                case ObjectTypeEnum.EnemyUndeadBrute:
                    return PlayerRoleEnum.EnemyUndeadBrute;
                case ObjectTypeEnum.EnemyGhost:
                    return PlayerRoleEnum.EnemyGhost;
                case ObjectTypeEnum.EnemyBrigandArcher:
                    return PlayerRoleEnum.EnemyBrigandArcher;
                case ObjectTypeEnum.EnemyCaveTroll:
                    return PlayerRoleEnum.EnemyCaveTroll;
                case ObjectTypeEnum.EnemyForestGoblin:
                    return PlayerRoleEnum.EnemyForestGoblin;
                case ObjectTypeEnum.EnemyForestElfArcher:
                    return PlayerRoleEnum.EnemyForestElfArcher;
                case ObjectTypeEnum.EnemyRockMonster:
                    return PlayerRoleEnum.EnemyRockMonster;
                case ObjectTypeEnum.EnemyDesertOrcArcher:
                    return PlayerRoleEnum.EnemyDesertOrcArcher;
                case ObjectTypeEnum.EnemyOgre:
                    return PlayerRoleEnum.EnemyOgre;
                case ObjectTypeEnum.EnemyFireDragon:
                    return PlayerRoleEnum.EnemyFireDragon;
                case ObjectTypeEnum.EnemyImp:
                    return PlayerRoleEnum.EnemyImp;
                default:
                    // Runes, obstacles, ObjectTypeEnum.EnemyAbstract and every other non-enemy
                    // type throw.
                    throw new UnityException(ErrorMessages.ErrorNoValidEnemyType);
            }
        }

        /// <summary>
        /// The puzzle enemy type of an action-area enemy role.
        /// </summary>
        public static ObjectTypeEnum ConvertToEnemyRole(this PlayerRoleEnum playerRole)
        {
            switch (playerRole)
            {
                case PlayerRoleEnum.EnemySkeleton:
                    return ObjectTypeEnum.EnemySkeleton;
                case PlayerRoleEnum.EnemySkeletonSoldier:
                    return ObjectTypeEnum.EnemySkeletonSoldier;
                case PlayerRoleEnum.EnemySkeletonArcher:
                    return ObjectTypeEnum.EnemySkeletonArcher;
                case PlayerRoleEnum.EnemyUndead:
                    return ObjectTypeEnum.EnemyUndead;
                case PlayerRoleEnum.EnemyUndeadBrute:
                    return ObjectTypeEnum.EnemyUndeadBrute;
                case PlayerRoleEnum.EnemyGhost:
                    return ObjectTypeEnum.EnemyGhost;
                case PlayerRoleEnum.EnemyBrigandArcher:
                    return ObjectTypeEnum.EnemyBrigandArcher;
                case PlayerRoleEnum.EnemyCaveTroll:
                    return ObjectTypeEnum.EnemyCaveTroll;
                case PlayerRoleEnum.EnemyForestGoblin:
                    return ObjectTypeEnum.EnemyForestGoblin;
                case PlayerRoleEnum.EnemyForestElfArcher:
                    return ObjectTypeEnum.EnemyForestElfArcher;
                case PlayerRoleEnum.EnemyRockMonster:
                    return ObjectTypeEnum.EnemyRockMonster;
                case PlayerRoleEnum.EnemyDesertOrcArcher:
                    return ObjectTypeEnum.EnemyDesertOrcArcher;
                case PlayerRoleEnum.EnemyOgre:
                    return ObjectTypeEnum.EnemyOgre;
                case PlayerRoleEnum.EnemyFireDragon:
                    return ObjectTypeEnum.EnemyFireDragon;
                case PlayerRoleEnum.EnemyImp:
                    return ObjectTypeEnum.EnemyImp;
                default:
                    // Heroes and the abstract roles throw, EnemyAbstract included, even though
                    // IsEnemyType accepts it.
                    throw new UnityException(ErrorMessages.ErrorNoValidEnemyType);
            }
        }

        /// <summary>
        /// The action as the person plays it: a ranger's attack is by rifle or by bow, after the
        /// weapon in its hand; other actions stay as they are.
        /// </summary>
        public static Person3DActionEnum GetDetailedAction(PlayerRoleEnum playerRole, Person3DActionEnum action,
            List<EquipmentIdentifierStruct> equipmentIdentifiers)
        {
            // Only a ranger's plain Attack is refined. Every other role or action comes back
            // unchanged without reading the equipment list, so that list may then be null.
            if (playerRole != PlayerRoleEnum.MainRoleRanger || action != Person3DActionEnum.Attack)
            {
                return action;
            }

            // Find takes the first ArmWeapon entry. With none, Find gives the default struct,
            // whose GearType is GearTypeEnum's zero value, and unless that value is Rifle or Bow
            // the switch throws. Any other weapon type throws too.
            var weapon = equipmentIdentifiers.Find(o => o.GearSlotType == GearSlotTypeEnum.ArmWeapon);
            switch (weapon.GearType)
            {
                case GearTypeEnum.Rifle:
                    return Person3DActionEnum.AttackByRifle;
                case GearTypeEnum.Bow:
                    return Person3DActionEnum.AttackByBow;
                default:
                    throw new UnityException(ErrorMessages.ErrorNoValidGearType);
            }
        }

        #endregion

        #region Animation scenarios

        private static ScenarioGroupEnum GetScenarioGroup(AnimationScenario scenario)
        {
            // When GetAttribute gives null the group is Undefined, so that scenario is not an
            // appearing one.
            var attribute = scenario.GetAttribute<ScenarioAttribute>();
            return attribute == null ? ScenarioGroupEnum.Undefined : attribute.Group;
        }

        public static bool IsAppearingScenario(this AnimationScenario scenario)
        {
            return GetScenarioGroup(scenario) == ScenarioGroupEnum.AppearingScenario;
        }

        /// <summary>
        /// A scenario that ends with the enemy destroyed.
        /// </summary>
        public static bool IsEnemyDestructionScenario(this AnimationScenario scenario)
        {
            // Two attack scenarios end with an enemy destroyed; IsDestructionScenario adds the one
            // that ends with the hero destroyed.
            return scenario == AnimationScenario.MainRoleObjectAttackEnemyDestruction ||
                   scenario == AnimationScenario.MainRoleObjectAttackSuperAttackEnemyDestruction;
        }

        /// <summary>
        /// A scenario that ends with the hero destroyed.
        /// </summary>
        public static bool IsMainRoleDestructionScenario(this AnimationScenario scenario)
        {
            return scenario == AnimationScenario.EnemyAttackMainRoleDestruction;
        }

        public static bool IsDestructionScenario(this AnimationScenario scenario)
        {
            // True for exactly three scenarios; every other scenario, appearing ones included,
            // gives false.
            return scenario.IsEnemyDestructionScenario() || scenario.IsMainRoleDestructionScenario();
        }

        #endregion

        #region Puzzle sounds

        /// <summary>
        /// The sound of a piece that is hit but stays on the grid.
        /// </summary>
        public static SoundPuzzleAreaActionEnum GetNonDestructionSoundForPuzzle(ObjectTypeIdentifier identifier)
        {
            switch (identifier.ObjectType)
            {
                case ObjectTypeEnum.ObstacleThreePartsBreakable:
                    // Any texture other than the barrel, Undefined included, gets the crate sound.
                    return identifier.BackTexture == BackgroundTextureEnum.ThreePartsBreakableBarrel
                        ? SoundPuzzleAreaActionEnum.BarrelDamaged
                        : SoundPuzzleAreaActionEnum.CrateDamaged;
                case ObjectTypeEnum.ObstacleDigging:
                    return SoundPuzzleAreaActionEnum.DiggingDamaged;
                case ObjectTypeEnum.SpecialDropping:
                    return SoundPuzzleAreaActionEnum.DroppingMoved;
                case ObjectTypeEnum.HumanoidIced:
                    return SoundPuzzleAreaActionEnum.PersonMatch;
                default:
                    // Other pieces get Undefined here, while the destruction lookup below falls
                    // back to a simple destruction sound instead.
                    return SoundPuzzleAreaActionEnum.Undefined;
            }
        }

        /// <summary>
        /// The sound of a piece that is destroyed or freed.
        /// </summary>
        public static SoundPuzzleAreaActionEnum GetDestructionSoundForPuzzle(ObjectTypeIdentifier identifier)
        {
            switch (identifier.ObjectType)
            {
                case ObjectTypeEnum.ObstacleThreePartsBreakable:
                    return identifier.BackTexture == BackgroundTextureEnum.ThreePartsBreakableBarrel
                        ? SoundPuzzleAreaActionEnum.BarrelDestructed
                        : SoundPuzzleAreaActionEnum.CrateDestructed;
                case ObjectTypeEnum.ObstacleDigging:
                    return SoundPuzzleAreaActionEnum.DiggingDestructed;
                case ObjectTypeEnum.SpecialDropping:
                    return SoundPuzzleAreaActionEnum.DroppingResqued;
                case ObjectTypeEnum.HumanoidIced:
                    return SoundPuzzleAreaActionEnum.PersonFree;
                default:
                    // Every type not listed, runes and enemies included, plays
                    // PuzzleDestructionSimple.
                    return SoundPuzzleAreaActionEnum.PuzzleDestructionSimple;
            }
        }

        #endregion

        #region Gear

        /// <summary>
        /// Every gradation of equipment, from Primitive to Fire.
        /// </summary>
        public static EquipmentGradationEnum[] GetEquipmentGradations()
        {
            var result = new List<EquipmentGradationEnum>();
            // Casts every whole value from Primitive to Fire inclusive, so the result follows the
            // enum's numbering. Undefinied is left out only as long as its value lies outside that
            // range.
            for (var value = (int)EquipmentGradationEnum.Primitive; value <= (int)EquipmentGradationEnum.Fire; value++)
            {
                result.Add((EquipmentGradationEnum)value);
            }
            return result.ToArray();
        }

        public static GearSlotTypeEnum[] GetGearSlots()
        {
            // Four slots; Undefinied is not among them.
            return new[]
            {
                GearSlotTypeEnum.Head,
                GearSlotTypeEnum.Body,
                GearSlotTypeEnum.ArmWeapon,
                GearSlotTypeEnum.ArmAnother
            };
        }

        /// <summary>
        /// The gear types a hero can wear in each slot.
        /// </summary>
        public static IDictionary<GearSlotTypeEnum, List<GearTypeEnum>> GetGearTypesForMainRole(PlayerRoleEnum mainRole)
        {
            // Unlike GetMainRolesTypes, this knows the mage. Any other role, the abstract hero
            // included, throws.
            switch (mainRole)
            {
                case PlayerRoleEnum.MainRoleWarrior:
                    return ConstantsCollections.WarriorEquipmentDictonary;
                case PlayerRoleEnum.MainRoleRanger:
                    return ConstantsCollections.RangerEquipmentDictonary;
                case PlayerRoleEnum.MainRoleMage:
                    return ConstantsCollections.MageEquipmentDictonary;
                default:
                    // An unknown role gets an exception, not an empty dictionary.
                    throw new UnityException(ErrorMessages.ErrorCanNotDetectEquipmentDictionaryForRole);
            }
        }

        /// <summary>
        /// False when any part of the equipment identifier is undefined.
        /// </summary>
        public static bool IsValidEquipmentSet(EquipmentIdentifierStruct identifier)
        {
            // One undefined part is enough to fail. A Warrior identifier with a defined gradation
            // and slot but GearTypeEnum.Undefined is invalid.
            return identifier.PlayerRole != PlayerRoleEnum.Undefined &&
                   identifier.EquipmentGradation != EquipmentGradationEnum.Undefinied &&
                   identifier.GearSlotType != GearSlotTypeEnum.Undefinied &&
                   identifier.GearType != GearTypeEnum.Undefined;
        }

        #endregion

        #region Power-ups and particles

        /// <summary>
        /// How many gems a track needs to make the power-up.
        /// </summary>
        public static int GetPowerUpConstant(ObjectTypeEnum powerUpType)
        {
            // Nine power-ups, the mage's three included; any other type, runes and enemies too,
            // throws. The counts themselves come from GamePlayConstants.
            switch (powerUpType)
            {
                case ObjectTypeEnum.PowerUpWarriorMatch5:
                    return GamePlayConstants.AmountOfGemsForChangeByRocket;
                case ObjectTypeEnum.PowerUpWarriorMatch6:
                    return GamePlayConstants.AmountOfGemsForChangeByBomb;
                case ObjectTypeEnum.PowerUpWarriorMatch7:
                    return GamePlayConstants.AmountOfGemsForChangeByPrism;
                case ObjectTypeEnum.PowerUpRangerMatch5:
                    return GamePlayConstants.AmountOfGemsForChangeByPreciseShot;
                case ObjectTypeEnum.PowerUpRangerMatch6:
                    return GamePlayConstants.AmountOfGemsForChangeByExplosiveArrow;
                case ObjectTypeEnum.PowerUpRangerMatch7:
                    return GamePlayConstants.AmountOfGemsForChangeByVolley;
                case ObjectTypeEnum.PowerUpMageMatch5:
                    return GamePlayConstants.AmountOfGemsForChangeByMagicStrike;
                case ObjectTypeEnum.PowerUpMageMatch6:
                    return GamePlayConstants.AmountOfGemsForChangeByFireTrail;
                case ObjectTypeEnum.PowerUpMageMatch7:
                    return GamePlayConstants.AmountOfGemsForChangeByVanish;
                default:
                    throw new UnityException(ErrorMessages.ErrorGetPowerUpConstant);
            }
        }

        /// <summary>
        /// How a rich particle system moves for a particle mode.
        /// </summary>
        public static MovementCharacterEnum ConvertMovementCharacter(ParticleMode particleMode)
        {
            switch (particleMode)
            {
                // SingleMoving and Round move the same way, and Independent does not move at all.
                case ParticleMode.SingleMoving:
                case ParticleMode.Round:
                    return MovementCharacterEnum.FlashSystemSingleParticle;
                case ParticleMode.MultipleMoving:
                    return MovementCharacterEnum.FlashSystemMultipleParticles;
                case ParticleMode.TrackAppearing:
                    return MovementCharacterEnum.FlashSystemAppearingParticle;
                case ParticleMode.Independent:
                    return MovementCharacterEnum.NoMovement;
                default:
                    // Unlisted modes give Undefined rather than throwing, so the caller sees no
                    // error for them.
                    return MovementCharacterEnum.Undefined;
            }
        }

        #endregion

        #region Scenery and resources

        public static LocationTypeEnum[] GetValidLocationsForScroller()
        {
            // Returns a new copy of the four locations on each call, through
            // LocationsDefaultArray.
            return LocationsDefaultArray;
        }

        /// <summary>
        /// The reliefs that scroll per location; the tree has a prefab of its own.
        /// </summary>
        public static ReliefObjectTypeEnum[] GetValidReliefsForScroller()
        {
            // Tree is left out. GetReliefSuffix throws for it, while the position and scale
            // lookups below accept it.
            return new[]
            {
                ReliefObjectTypeEnum.Background1,
                ReliefObjectTypeEnum.Background2,
                ReliefObjectTypeEnum.Platform,
                ReliefObjectTypeEnum.Stown
            };
        }

        /// <summary>
        /// The part of a location's prefab name that names the relief, e.g. Forest + "_Platform_" + 1.
        /// </summary>
        public static string GetReliefSuffix(ReliefObjectTypeEnum reliefObjectType)
        {
            switch (reliefObjectType)
            {
                case ReliefObjectTypeEnum.Background1:
                    return "_Background1_";
                case ReliefObjectTypeEnum.Background2:
                    return "_Background2_";
                case ReliefObjectTypeEnum.Platform:
                    return "_Platform_";
                case ReliefObjectTypeEnum.Stown:
                    return "_Stown_";
                default:
                    // Tree, and any relief not listed, throws; only the four scroller reliefs have
                    // a suffix.
                    throw new UnityException(ErrorMessages.ErrorNoValidReliefTypeForSuffix);
            }
        }

        /// <summary>
        /// The border materials of a bordered obstacle: left, top, right and bottom borders, then
        /// the transparent one.
        /// </summary>
        public static string[] GetBordersMaterials()
        {
            // Position carries the meaning. Indexes 0 to 3 are the borders in BorderStructure's
            // field order (Left, Top, Right, Bottom), and index 4 is the transparent material.
            return new[]
            {
                Strings.UriResourceMaterialBorder1000,
                Strings.UriResourceMaterialBorder0100,
                Strings.UriResourceMaterialBorder0010,
                Strings.UriResourceMaterialBorder0001,
                Strings.UriResourceMaterialBorder0000
            };
        }

        #endregion

        #region Names

        /// <summary>
        /// A name can be shown when it has any visible character.
        /// </summary>
        public static bool IsCorrectName(string name)
        {
            // Null, empty and all-whitespace names fail, while a name such as "A" passes.
            return !string.IsNullOrWhiteSpace(name);
        }

        #endregion
    

        #region Animated persons: positions

        /// <summary>
        /// Where the enemy stands in the action area.
        /// </summary>
        public static Vector3 GetAnimatedEnemyDefaultPosition(PlayerRoleEnum enemyRole)
        {
            // Each of the fifteen enemies has its own spot. EnemyAbstract, the heroes and other
            // roles throw.
            switch (enemyRole)
            {
                case PlayerRoleEnum.EnemyBrigandArcher:
                    return GameConstants.PositionDefaultEnemyBrigandArcher;
                case PlayerRoleEnum.EnemyForestGoblin:
                    return GameConstants.PositionDefaultEnemyForestGoblin;
                case PlayerRoleEnum.EnemySkeleton:
                    return GameConstants.PositionDefaultEnemySkeleton;
                case PlayerRoleEnum.EnemyUndead:
                    return GameConstants.PositionDefaultEnemyUndead;
                case PlayerRoleEnum.EnemyUndeadBrute:
                    return GameConstants.PositionDefaultEnemyUndeadBrute;
                case PlayerRoleEnum.EnemyGhost:
                    return GameConstants.PositionDefaultEnemyGhost;
                case PlayerRoleEnum.EnemySkeletonArcher:
                    return GameConstants.PositionDefaultEnemySkeletonArcher;
                case PlayerRoleEnum.EnemyCaveTroll:
                    return GameConstants.PositionDefaultEnemyCaveTroll;
                case PlayerRoleEnum.EnemyDesertOrcArcher:
                    return GameConstants.PositionDefaultEnemyDesertOrcArcher;
                case PlayerRoleEnum.EnemyForestElfArcher:
                    return GameConstants.PositionDefaultEnemyElf;
                case PlayerRoleEnum.EnemyImp:
                    return GameConstants.PositionDefaultEnemyImp;
                case PlayerRoleEnum.EnemyOgre:
                    return GameConstants.PositionDefaultEnemyOgre;
                case PlayerRoleEnum.EnemyRockMonster:
                    return GameConstants.PositionDefaultEnemyRockMonster;
                case PlayerRoleEnum.EnemyFireDragon:
                    return GameConstants.PositionDefaultEnemyFireDragon;
                case PlayerRoleEnum.EnemySkeletonSoldier:
                    return GameConstants.PositionDefaultEnemySkeletonSoldier;
                default:
                    throw new UnityException(ErrorMessages.ErrorNoValidEnemyType);
            }
        }

        /// <summary>
        /// Where a person stands: in the action area, or as a mannequin in the given popup.
        /// </summary>
        public static Vector3 GetDefaultPositionForPlayer(PlayerRoleEnum playerRole, bool isMannequin = false,
            MannequinViewArea viewArea = MannequinViewArea.Undefined)
        {
            // A mannequin skips the action-area positions and takes the popup's. The default view
            // area, Undefined, makes that lookup throw, so isMannequin needs a real view area.
            if (isMannequin)
            {
                return GetMannequinPlayerDefaultPosition(playerRole, viewArea);
            }

            switch (playerRole)
            {
                case PlayerRoleEnum.MainRoleWarrior:
                    return GameConstants.PositionDefaultMainRoleWarrior;
                case PlayerRoleEnum.MainRoleRanger:
                    return GameConstants.PositionDefaultMainRoleRanger;
                default:
                    // Every enemy, EnemyAbstract included, shares one action-area position here,
                    // unlike the per-enemy spots of GetAnimatedEnemyDefaultPosition.
                    if (playerRole.IsEnemyType())
                    {
                        return GameConstants.PositionDefaultEnemyPerson;
                    }
                    // Roles that are neither the two heroes nor an enemy throw: the mage,
                    // HeroAbstract, Empty and Undefined.
                    throw new UnityException(ErrorMessages.ErrorNoValidPlayerTypeForDefaultTransformation);
            }
        }

        private static Vector3 GetMannequinPlayerDefaultPosition(PlayerRoleEnum playerRole, MannequinViewArea viewArea)
        {
            // Only the warrior and ranger have mannequins, and any other role throws before the
            // view area is read.
            var isWarrior = playerRole == PlayerRoleEnum.MainRoleWarrior;
            if (!isWarrior && playerRole != PlayerRoleEnum.MainRoleRanger)
                throw new UnityException(ErrorMessages.ErrorNoValidPlayerTypeForDefaultTransformation);

            // Four popups each have a warrior and a ranger position; any other view area throws.
            switch (viewArea)
            {
                case MannequinViewArea.PopupChooseHero:
                    return isWarrior
                        ? GameConstants.PositionDefaultMainRoleWarriorMannequinChooseHero
                        : GameConstants.PositionDefaultMainRoleRangerMannequinChooseHero;
                case MannequinViewArea.PopupGearStorage:
                    return isWarrior
                        ? GameConstants.PositionDefaultMainRoleWarriorMannequinGearStorage
                        : GameConstants.PositionDefaultMainRoleRangerMannequinGearStorage;
                case MannequinViewArea.PopupPause:
                    return isWarrior
                        ? GameConstants.PositionDefaultMainRoleWarriorMannequinPause
                        : GameConstants.PositionDefaultMainRoleRangerMannequinPause;
                case MannequinViewArea.PopupLevelUp:
                    return isWarrior
                        ? GameConstants.PositionDefaultMainRoleWarriorMannequinLevelUp
                        : GameConstants.PositionDefaultMainRoleRangerMannequinLevelUp;
                default:
                    throw new UnityException(ErrorMessages.ErrorNoValidPlayerTypeForDefaultTransformation);
            }
        }

        /// <summary>
        /// The board cells the person's appearing effect covers: three by three around the effect point.
        /// </summary>
        public static Area GetAnimatedPlayerArea(PlayerRoleEnum playerRole, FloatPoint effectPoint)
        {
            // Rounds with halves to even before offsetting. An effect point (4.4, 2.5) centres on
            // (4, 2), so the area starts at (3, 1) and spans x 3 to 5, y 1 to 3. Nothing clamps
            // the area to the grid, so a point at (0,0) starts it at (-1,-1).
            var centerX = Mathf.RoundToInt(effectPoint.X);
            var centerY = Mathf.RoundToInt(effectPoint.Y);
            return new Area(centerX - 1, centerY - 1, 3, 3);
        }

        #endregion

        #region Animated persons: scale and rotation

        /// <summary>
        /// The person's scale: in the action area, or as a mannequin in the given popup.
        /// </summary>
        public static Vector3 GetDefaultScaleForPlayer(PlayerRoleEnum playerRole, bool isMannequin = false,
            MannequinViewArea viewArea = MannequinViewArea.Undefined)
        {
            // Same shape as the position lookup: mannequins by popup, heroes by role, and one
            // scale shared by every enemy.
            if (isMannequin)
            {
                return GetMannequinPlayerDefaultScale(playerRole, viewArea);
            }

            switch (playerRole)
            {
                case PlayerRoleEnum.MainRoleWarrior:
                    return GameConstants.MainRoleScaleFactorWarrior;
                case PlayerRoleEnum.MainRoleRanger:
                    return GameConstants.MainRoleScaleFactorRanger;
                default:
                    if (playerRole.IsEnemyType())
                    {
                        return GameConstants.ScalingDefaultEnemyPerson;
                    }
                    // As for positions, the mage, the abstract hero and other non-enemy roles
                    // throw here.
                    throw new UnityException(ErrorMessages.ErrorNoValidPlayerTypeForDefaultTransformation);
            }
        }

        private static Vector3 GetMannequinPlayerDefaultScale(PlayerRoleEnum playerRole, MannequinViewArea viewArea)
        {
            // Warrior and ranger only, as for mannequin positions.
            var isWarrior = playerRole == PlayerRoleEnum.MainRoleWarrior;
            if (!isWarrior && playerRole != PlayerRoleEnum.MainRoleRanger)
                throw new UnityException(ErrorMessages.ErrorNoValidPlayerTypeForDefaultTransformation);

            switch (viewArea)
            {
                case MannequinViewArea.PopupChooseHero:
                    return isWarrior
                        ? GameConstants.ScaleDefaultMainRoleWarriorMannequinChooseHero
                        : GameConstants.ScaleDefaultMainRoleRangerMannequinChooseHero;
                case MannequinViewArea.PopupGearStorage:
                    return isWarrior
                        ? GameConstants.ScaleDefaultMainRoleWarriorMannequinGearStorage
                        : GameConstants.ScaleDefaultMainRoleRangerMannequinGearStorage;
                case MannequinViewArea.PopupPause:
                    return isWarrior
                        ? GameConstants.ScaleDefaultMainRoleWarriorMannequinPause
                        : GameConstants.ScaleDefaultMainRoleRangerMannequinPause;
                case MannequinViewArea.PopupLevelUp:
                    return isWarrior
                        ? GameConstants.ScaleDefaultMainRoleWarriorMannequinLevelUp
                        : GameConstants.ScaleDefaultMainRoleRangerMannequinLevelUp;
                default:
                    throw new UnityException(ErrorMessages.ErrorNoValidPlayerTypeForDefaultTransformation);
            }
        }

        /// <summary>
        /// How the hero's mannequin is turned in the given popup.
        /// </summary>
        public static Quaternion GetMannequinPlayerDefaultRotation(PlayerRoleEnum playerRole, MannequinViewArea viewArea)
        {
            // Rotation has no action-area branch and exists only for mannequins. Any role but the
            // warrior and ranger, or any view area not listed, throws.
            var isWarrior = playerRole == PlayerRoleEnum.MainRoleWarrior;
            if (!isWarrior && playerRole != PlayerRoleEnum.MainRoleRanger)
                throw new UnityException(ErrorMessages.ErrorNoValidPlayerTypeForDefaultTransformation);

            switch (viewArea)
            {
                case MannequinViewArea.PopupChooseHero:
                    return isWarrior
                        ? GameConstants.RotationDefaultMainRoleWarriorMannequinChooseHero
                        : GameConstants.RotationDefaultMainRoleRangerMannequinChooseHero;
                case MannequinViewArea.PopupGearStorage:
                    return isWarrior
                        ? GameConstants.RotationDefaultMainRoleWarriorMannequinGearStorage
                        : GameConstants.RotationDefaultMainRoleRangerMannequinGearStorage;
                case MannequinViewArea.PopupPause:
                    return isWarrior
                        ? GameConstants.RotationDefaultMainRoleWarriorMannequinPause
                        : GameConstants.RotationDefaultMainRoleRangerMannequinPause;
                case MannequinViewArea.PopupLevelUp:
                    return isWarrior
                        ? GameConstants.RotationDefaultMainRoleWarriorMannequinLevelUp
                        : GameConstants.RotationDefaultMainRoleRangerMannequinLevelUp;
                default:
                    throw new UnityException(ErrorMessages.ErrorNoValidPlayerTypeForDefaultTransformation);
            }
        }

        #endregion

        #region Relief objects

        /// <summary>
        /// Where a background relief object starts.
        /// </summary>
        public static Vector3 GetDefaultPositionForReliefObject(ReliefObjectTypeEnum reliefType)
        {
            // Background1, Platform and Stown share one start position, the tree and Background2
            // each have their own, and other relief types throw.
            switch (reliefType)
            {
                case ReliefObjectTypeEnum.Tree:
                    return GameConstants.DefaultPositionReliefTree;
                case ReliefObjectTypeEnum.Background2:
                    return GameConstants.DefaultPositionBackground2;
                case ReliefObjectTypeEnum.Background1:
                case ReliefObjectTypeEnum.Platform:
                case ReliefObjectTypeEnum.Stown:
                    return GameConstants.DefaultPositionRelief;
                default:
                    throw new UnityException(ErrorMessages.ErrorNoValidReliefType);
            }
        }

        /// <summary>
        /// The scale of a background relief object.
        /// </summary>
        public static Vector3 GetDefaultScaleForReliefObject(ReliefObjectTypeEnum reliefType)
        {
            // Only Background2 has its own scale. The tree shares the common relief scale,
            // although its position is its own.
            switch (reliefType)
            {
                case ReliefObjectTypeEnum.Background2:
                    return GameConstants.DefaultScaleBackground2;
                case ReliefObjectTypeEnum.Background1:
                case ReliefObjectTypeEnum.Platform:
                case ReliefObjectTypeEnum.Tree:
                case ReliefObjectTypeEnum.Stown:
                    return GameConstants.DefaultScaleRelief;
                default:
                    throw new UnityException(ErrorMessages.ErrorNoValidReliefType);
            }
        }

        #endregion

        #region Animation timing

        /// <summary>
        /// Seconds from the attacker's strike to the reaction (damage, super damage or death) of the
        /// person in the context, for the reaction's animation and sound.
        /// </summary>
        public static float GetAnimationDelayTime(PlayerRoleEnum attackerRole, Person3DActionContext targetContext)
        {
            // Dispatch is on the role of the person in the context, the one who reacts. The
            // attacker's role and the reacting action pass through to that role's
            // AnimationConstants table.
            var action = targetContext.Person3DAction;
            switch (targetContext.PlayerRole)
            {
                case PlayerRoleEnum.MainRoleWarrior:
                    return AnimationConstants.GetDelayTimeForWarriorByEnemy(attackerRole, action);
                case PlayerRoleEnum.MainRoleRanger:
                    return AnimationConstants.GetDelayTimeForRangerByEnemy(attackerRole, action);
                case PlayerRoleEnum.EnemySkeleton:
                    return AnimationConstants.GetDelayTimeForEnemySkeletonByMainRole(attackerRole, action);
                case PlayerRoleEnum.EnemySkeletonArcher:
                    return AnimationConstants.GetDelayTimeForEnemySkeletonArcherByMainRole(attackerRole, action);
                case PlayerRoleEnum.EnemyForestGoblin:
                    return AnimationConstants.GetDelayTimeForEnemyForestGoblinByMainRole(attackerRole, action);
                case PlayerRoleEnum.EnemyUndead:
                    return AnimationConstants.GetDelayTimeForEnemyUndeadByMainRole(attackerRole, action);
                case PlayerRoleEnum.EnemyUndeadBrute:
                    return AnimationConstants.GetDelayTimeForEnemyUndeadBruteByMainRole(attackerRole, action);
                case PlayerRoleEnum.EnemyBrigandArcher:
                    return AnimationConstants.GetDelayTimeForEnemyBrigandArcherByMainRole(attackerRole, action);
                case PlayerRoleEnum.EnemyGhost:
                    return AnimationConstants.GetDelayTimeForEnemyGhostByMainRole(attackerRole, action);
                case PlayerRoleEnum.EnemyImp:
                    return AnimationConstants.GetDelayTimeForEnemyImpByMainRole(attackerRole, action);
                case PlayerRoleEnum.EnemySkeletonSoldier:
                    return AnimationConstants.GetDelayTimeForEnemySkeletonSoldierByMainRole(attackerRole, action);
                case PlayerRoleEnum.EnemyCaveTroll:
                    return AnimationConstants.GetDelayTimeForEnemyCaveTrollByMainRole(attackerRole, action);
                case PlayerRoleEnum.EnemyDesertOrcArcher:
                    return AnimationConstants.GetDelayTimeForEnemyDesertOrcArcherByMainRole(attackerRole, action);
                case PlayerRoleEnum.EnemyForestElfArcher:
                    return AnimationConstants.GetDelayTimeForEnemyForestElfArcherByMainRole(attackerRole, action);
                case PlayerRoleEnum.EnemyOgre:
                    return AnimationConstants.GetDelayTimeForEnemyOgreByMainRole(attackerRole, action);
                case PlayerRoleEnum.EnemyRockMonster:
                    return AnimationConstants.GetDelayTimeForEnemyRockMonsterByMainRole(attackerRole, action);
                case PlayerRoleEnum.EnemyFireDragon:
                    return AnimationConstants.GetDelayTimeForEnemyFireDragonByMainRole(attackerRole, action);
                // The mage and the abstract roles have no table, so they throw.
                default:
                    throw new UnityException(ErrorMessages.ErrorNoValidPlayerTypeForTimeDelayInScenario);
            }
        }

        #endregion

        #region Layers

        /// <summary>
        /// Moves the object and its children to the layer of the 3D scene (Unity's Default layer).
        /// </summary>
        public static void SetGameObjectTo3DLayer(this GameObject gameObject)
        {
            // The Default layer is built into Unity, so NameToLayer always finds it.
            gameObject.SetLayerRecursively(LayerMask.NameToLayer("Default"));
        }

        #endregion
    

        #region Pieces on the board

        /// <summary>
        /// A board piece within the grid; effects (flash pieces) play over the cells and take none.
        /// </summary>
        public static bool CheckGameObjectInsideGrid(PuzzleGameObject puzzleObject, int dimX, int dimY)
        {
            // Flash and FlashSystem objects count as outside even when their coordinates lie on
            // the grid. Every other group is judged by its coordinates alone.
            return puzzleObject.ObjectGroup != ObjectGroupEnum.Flash && puzzleObject.ObjectGroup != ObjectGroupEnum.FlashSystem
                   && CheckPointInsideGrid(puzzleObject.Coordinates, dimX, dimY);
        }

        /// <summary>
        /// An empty cell, an obstacle, or a piece that falls.
        /// </summary>
        public static CellStateEnum GetCellState(PuzzleGameObject puzzleObject)
        {
            if (puzzleObject == null)
            {
                return CellStateEnum.Empty;
            }
            // Only the Obstacle group blocks a cell. Every other group, Boss and Flash included,
            // counts as movable.
            return puzzleObject.ObjectGroup == ObjectGroupEnum.Obstacle ? CellStateEnum.Obstacle : CellStateEnum.Movable;
        }

        /// <summary>
        /// As the group rule, and diggings too: the workers kick the diggings the power-up reaches.
        /// </summary>
        public static bool IsValidToRemoveByPowerUp(PuzzleGameObject puzzleObject)
        {
            // ObstacleDigging belongs to the Obstacle group, which the group rule rejects, so this
            // OR is what lets power-ups take it. A null object throws on ObjectGroup.
            return IsValidToRemoveByPowerUp(puzzleObject.ObjectGroup)
                   || puzzleObject.ObjectType == ObjectTypeEnum.ObstacleDigging;
        }

        public static bool IsValidToRemoveByPowerUp(PuzzleGameObject puzzleObject, ColorEnum color)
        {
            return IsValidToRemoveByPowerUp(puzzleObject);
        }

        public static void SelectPuzzleObjectsAsMarked(this IEnumerable<PuzzleGameObject> puzzleObjects)
        {
            // Enumerates the sequence once, so a lazy LINQ query passed in runs here; a null
            // element throws.
            foreach (var puzzleObject in puzzleObjects)
            {
                puzzleObject.IsMarked = true;
            }
        }

        public static void SelectPuzzleObjectsAsNonMarked(this IEnumerable<PuzzleGameObject> puzzleObjects)
        {
            foreach (var puzzleObject in puzzleObjects)
            {
                puzzleObject.IsMarked = false;
            }
        }

        /// <summary>Gives the new piece the location, colour and texture its identifier names.</summary>
        public static void SetAppropriateProperties(ObjectTypeIdentifier identifier, PuzzleGameObject puzzleObject)
        {
            // An Undefined part leaves the piece's current value as it is rather than resetting
            // it, so only the parts the identifier names change.
            if (identifier.Location != LocationTypeEnum.Undefined)
            {
                puzzleObject.Location = identifier.Location;
            }
            if (identifier.Color != ColorEnum.Undefined)
            {
                puzzleObject.Color = identifier.Color;
            }
            if (identifier.BackTexture != BackgroundTextureEnum.Undefined)
            {
                puzzleObject.BackgroundTexture = identifier.BackTexture;
            }
        }

        public static List<Guid> GetManagementConfigurationsID(List<PuzzleGameObject> puzzleObjects)
        {
            // Returns one ID per object, in input order, with duplicates kept. An object whose
            // Configuration or ManagementLife is null throws.
            return puzzleObjects.Select(o => o.Configuration.ManagementLife.ID).ToList();
        }

        #endregion

        #region Animated persons: appearing

        /// <summary>Where the person of the role enters, where it stops, and its walking speed.</summary>
        public static AnimatedPlayerAppearingContext GetAnimatedPlayerAppearingContext(PlayerRoleEnum playerRole)
        {
            // Seventeen roles: the two heroes and the fifteen enemies, each with its own start
            // point, end point and speed. The mage, the abstract roles and Empty throw.
            switch (playerRole)
            {
                case PlayerRoleEnum.MainRoleWarrior:
                    return new AnimatedPlayerAppearingContext(GameConstants.PointAppearingMainRoleStartWarrior,
                        GameConstants.PointAppearingMainRoleDestinationWarrior, GameConstants.MainRoleSpeedAtAppearingWarrior);
                case PlayerRoleEnum.MainRoleRanger:
                    return new AnimatedPlayerAppearingContext(GameConstants.PointAppearingMainRoleStartRanger,
                        GameConstants.PointAppearingMainRoleDestinationRanger, GameConstants.MainRoleSpeedAtAppearingRanger);
                case PlayerRoleEnum.EnemyBrigandArcher:
                    return new AnimatedPlayerAppearingContext(GameConstants.PointAppearingEnemyStartBrigandArcher,
                        GameConstants.PointAppearingEnemyDestinationBrigandArcher, GameConstants.EnemySpeedAtAppearingBrigandArcher);
                case PlayerRoleEnum.EnemyForestGoblin:
                    return new AnimatedPlayerAppearingContext(GameConstants.PointAppearingEnemyStartForestGoblin,
                        GameConstants.PointAppearingEnemyDestinationForestGoblin, GameConstants.EnemySpeedAtAppearingForestGoblin);
                case PlayerRoleEnum.EnemySkeleton:
                    return new AnimatedPlayerAppearingContext(GameConstants.PointAppearingEnemyStartSkeleton,
                        GameConstants.PointAppearingEnemyDestinationSkeleton, GameConstants.EnemySpeedAtAppearingSkeleton);
                case PlayerRoleEnum.EnemyUndead:
                    return new AnimatedPlayerAppearingContext(GameConstants.PointAppearingEnemyStartUndead,
                        GameConstants.PointAppearingEnemyDestinationUndead, GameConstants.EnemySpeedAtAppearingUndead);
                case PlayerRoleEnum.EnemyUndeadBrute:
                    return new AnimatedPlayerAppearingContext(GameConstants.PointAppearingEnemyStartUndeadBrute,
                        GameConstants.PointAppearingEnemyDestinationUndeadBrute, GameConstants.EnemySpeedAtAppearingUndeadBrute);
                case PlayerRoleEnum.EnemyGhost:
                    return new AnimatedPlayerAppearingContext(GameConstants.PointAppearingEnemyStartGhost,
                        GameConstants.PointAppearingEnemyDestinationGhost, GameConstants.EnemySpeedAtAppearingGhost);
                case PlayerRoleEnum.EnemySkeletonArcher:
                    return new AnimatedPlayerAppearingContext(GameConstants.PointAppearingEnemyStartSkeletonArcher,
                        GameConstants.PointAppearingEnemyDestinationSkeletonArcher, GameConstants.EnemySpeedAtAppearingSkeletonArcher);
                case PlayerRoleEnum.EnemyCaveTroll:
                    return new AnimatedPlayerAppearingContext(GameConstants.PointAppearingEnemyStartCaveTroll,
                        GameConstants.PointAppearingEnemyDestinationCaveTroll, GameConstants.EnemySpeedAtAppearingCaveTroll);
                case PlayerRoleEnum.EnemyDesertOrcArcher:
                    return new AnimatedPlayerAppearingContext(GameConstants.PointAppearingEnemyStartDesertOrcArcher,
                        GameConstants.PointAppearingEnemyDestinationDesertOrcArcher, GameConstants.EnemySpeedAtAppearingDesertOrcArcher);
                case PlayerRoleEnum.EnemyForestElfArcher:
                    // The forest elf archer reads the constants named Elf, as its position lookup
                    // above does.
                    return new AnimatedPlayerAppearingContext(GameConstants.PointAppearingEnemyStartElf,
                        GameConstants.PointAppearingEnemyDestinationElf, GameConstants.EnemySpeedAtAppearingElf);
                case PlayerRoleEnum.EnemyImp:
                    return new AnimatedPlayerAppearingContext(GameConstants.PointAppearingEnemyStartImp,
                        GameConstants.PointAppearingEnemyDestinationImp, GameConstants.EnemySpeedAtAppearingImp);
                case PlayerRoleEnum.EnemyOgre:
                    return new AnimatedPlayerAppearingContext(GameConstants.PointAppearingEnemyStartOgre,
                        GameConstants.PointAppearingEnemyDestinationOgre, GameConstants.EnemySpeedAtAppearingOgre);
                case PlayerRoleEnum.EnemyRockMonster:
                    return new AnimatedPlayerAppearingContext(GameConstants.PointAppearingEnemyStartRockMonster,
                        GameConstants.PointAppearingEnemyDestinationRockMonster, GameConstants.EnemySpeedAtAppearingRockMonster);
                case PlayerRoleEnum.EnemyFireDragon:
                    return new AnimatedPlayerAppearingContext(GameConstants.PointAppearingEnemyStartFireDragon,
                        GameConstants.PointAppearingEnemyDestinationFireDragon, GameConstants.EnemySpeedAtAppearingFireDragon);
                case PlayerRoleEnum.EnemySkeletonSoldier:
                    return new AnimatedPlayerAppearingContext(GameConstants.PointAppearingEnemyStartSkeletonSoldier,
                        GameConstants.PointAppearingEnemyDestinationSkeletonSoldier, GameConstants.EnemySpeedAtAppearingSkeletonSoldier);
                default:
                    // Any role outside the seventeen, the mage included, throws
                    // ErrorNoValidPlayerType, a different message from the one the position
                    // lookups use.
                    throw new UnityException(ErrorMessages.ErrorNoValidPlayerType);
            }
        }

        #endregion
    }
}
