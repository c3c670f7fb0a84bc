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

        public override string ToString()
        {
            return string.Format("({0}, {1})", X, Y);
        }
    }
}
