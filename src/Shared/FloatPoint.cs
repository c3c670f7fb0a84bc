/*
 * A position between board cells, in cell units.
 */
namespace Assets.Scripts.Shared
{
    public struct FloatPoint
    {
        public float X;
        public float Y;

        public FloatPoint(float x, float y)
        {
            X = x;
            Y = y;
        }

        public static FloatPoint Default
        {
            get { return new FloatPoint(0f, 0f); }
        }

        public static bool operator ==(FloatPoint a, FloatPoint b)
        {
            // Floats are compared exactly, with no tolerance. Two points reached by different
            // arithmetic can differ in the last bit and compare unequal. A point holding NaN is
            // unequal even to itself, so it cannot be found as a key.
            return a.X == b.X && a.Y == b.Y;
        }

        public static bool operator !=(FloatPoint a, FloatPoint b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is FloatPoint && this == (FloatPoint)obj;
        }

        public override int GetHashCode()
        {
            // Both coordinates feed the hash, so equal points give equal hashes. Equals(object)
            // boxes its argument, as the struct has no IEquatable overload.
            return X.GetHashCode() * 397 ^ Y.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("({0}, {1})", X, Y);
        }
    }
}
