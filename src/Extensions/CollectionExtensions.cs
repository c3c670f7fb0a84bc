/*
 * Random picks from arrays and collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.Extensions
{
    public static class CollectionExtensions
    {
        public static T GetRandomMember<T>(this T[] array)
        {
            return array[UnityEngine.Random.Range(0, array.Length)];
        }

        /// <summary>A random element among those that match, or the default when none does.</summary>
        public static T RandomElement<T>(this IEnumerable<T> collection, Func<T, bool> predicate)
        {
            var matching = collection.Where(predicate).ToArray();
            return matching.Length == 0 ? default(T) : matching.GetRandomMember();
        }
    }
}
