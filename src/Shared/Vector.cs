/*
 * A direction on the board in whole cells.
 */
using UnityEngine;

namespace Assets.Scripts.Shared
{
    /// <summary>
    /// A whole-cell step stored as two integers, which can be turned into a Unity Vector3 on the z
    /// = 0 plane.
    /// </summary>
    public struct Vector
    {
        public int X;
        public int Y;

        public Vector(int x, int y)
        {
            X = x;
            Y = y;
        }

        public static Vector Default
        {
            get { return new Vector(0, 0); }
        }

        public static Vector3 ToVector3(Vector vector)
        {
            // For example, (2, -1) becomes (2, -1, 0), since each int widens to a float.
            return new Vector3(vector.X, vector.Y, 0f);
        }

        public Vector3 ToVector3()
        {
            return ToVector3(this);
        }
    }
}
