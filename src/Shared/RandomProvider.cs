/*
 * Random picks for the game: elements of arrays, weighted picks, shuffles and positions in an area.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Shared
{
    public static class RandomProvider
    {
        public static T GetRandomInArray<T>(T[] array)
        {
            return array[UnityEngine.Random.Range(0, array.Length)];
        }

        public static T GetRandomInArray<T>(List<T> list)
        {
            return list[UnityEngine.Random.Range(0, list.Count)];
        }

        /// <summary>An int from min (inclusive) to max (exclusive).</summary>
        public static int GetRandomIntegerInRange(int min, int max)
        {
            return UnityEngine.Random.Range(min, max);
        }

        /// <summary>
        /// The given amount of distinct elements of the list, in random order; the list is not changed.
        /// </summary>
        public static T[] GetRandomExclusiveSequenceByArray<T>(int amount, List<T> list)
        {
            var buffer = list.ToArray();
            ShuffleHead(buffer, amount);
            var result = new T[amount];
            System.Array.Copy(buffer, result, amount);
            return result;
        }

        /// <summary>A shuffled copy of the list.</summary>
        public static List<T> GetRandomExclusiveSequenceByArray<T>(List<T> list)
        {
            var buffer = list.ToArray();
            ShuffleHead(buffer, buffer.Length);
            return new List<T>(buffer);
        }

        /// <summary>A shuffled copy of the array.</summary>
        public static T[] GetRandomExclusiveSequenceByArray<T>(T[] array)
        {
            var buffer = (T[])array.Clone();
            ShuffleHead(buffer, buffer.Length);
            return buffer;
        }

        /// <summary>
        /// The given amount of distinct cells of the area. The area's start position counts from 1,
        /// so (1, 1) is cell (0, 0); the area spans RangeX columns and RangeY rows.
        /// </summary>
        public static Point[] GetExclusiveRandomPositionsWithinArea(int amount, Area area)
        {
            var positions = new List<Point>(area.RangeX * area.RangeY);
            for (var x = area.StartPositionX - 1; x < area.StartPositionX - 1 + area.RangeX; x++)
            {
                for (var y = area.StartPositionY - 1; y < area.StartPositionY - 1 + area.RangeY; y++)
                {
                    positions.Add(new Point(x, y));
                }
            }
            return GetRandomExclusiveSequenceByArray(amount, positions);
        }

        public static List<Point> GetExclusiveRandomPositionsListWithinArea(int amount, Area area)
        {
            return new List<Point>(GetExclusiveRandomPositionsWithinArea(amount, area));
        }

        /// <summary>
        /// One element picked with the weights of the matching probabilities; the weights need not
        /// add up to 1.
        /// </summary>
        public static T GetRandomFromArrayWithProbability<T>(T[] array, float[] probabilities)
        {
            var total = 0f;
            foreach (var probability in probabilities)
            {
                total += probability;
            }

            var randomValue = UnityEngine.Random.Range(0f, total);
            var accumulated = 0f;
            for (var i = 0; i < array.Length; i++)
            {
                accumulated += probabilities[i];
                if (probabilities[i] > 0f && randomValue <= accumulated)
                {
                    return array[i];
                }
            }
            return array[array.Length - 1];
        }

        /// <summary>
        /// The given amount of independent weighted picks from the array; each element's weight is
        /// its value in the pairs (0 when it has none).
        /// </summary>
        public static T[] GetRandomFromArrayWithProbability<T>(T[] array, KeyValuePair<T, float>[] keyValuePairs, int amount)
        {
            var comparer = EqualityComparer<T>.Default;
            var probabilities = new float[array.Length];
            for (var i = 0; i < array.Length; i++)
            {
                foreach (var pair in keyValuePairs)
                {
                    if (comparer.Equals(pair.Key, array[i]))
                    {
                        probabilities[i] = pair.Value;
                        break;
                    }
                }
            }

            var result = new T[amount];
            for (var i = 0; i < amount; i++)
            {
                result[i] = GetRandomFromArrayWithProbability(array, probabilities);
            }
            return result;
        }

        /// <summary>
        /// Fisher-Yates over the first count places: each gets a random element of the rest.
        /// </summary>
        private static void ShuffleHead<T>(T[] buffer, int count)
        {
            for (var i = 0; i < count; i++)
            {
                var j = UnityEngine.Random.Range(i, buffer.Length);
                var temp = buffer[i];
                buffer[i] = buffer[j];
                buffer[j] = temp;
            }
        }
    }
}
