/*
 * Compares board points by their coordinates, for dictionaries keyed by Point.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Shared
{
    public class ComparerPoint : IEqualityComparer<Point>
    {
        public bool Equals(Point a, Point b)
        {
            return a == b;
        }

        public int GetHashCode(Point point)
        {
            return point.GetHashCode();
        }
    }
}
