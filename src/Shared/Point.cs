/*
 * A cell of the board: X is the column, Y the row (0 at the bottom).
 */
using System;

namespace Assets.Scripts.Shared
{
    public struct Point : IEquatable<Point>
    {
        public int X;
        public int Y;

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public static Point Default
        {
            get { return new Point(0, 0); }
        }

        /// <summary>The point just past the grid's last cell, which no cell has.</summary>
        public static Point OutOfGrid(GridDimension dimension)
        {
            return new Point(dimension.DimX, dimension.DimY);
        }

        public static Point operator +(Point a, Point b)
        {
            return new Point(a.X + b.X, a.Y + b.Y);
        }

        public static bool operator ==(Point a, Point b)
        {
            return a.X == b.X && a.Y == b.Y;
        }

        public static bool operator !=(Point a, Point b)
        {
            return !(a == b);
        }

        public bool Equals(Point other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is Point && this == (Point)obj;
        }

        public override int GetHashCode()
        {
            return X * 397 ^ Y;
        }

        public override string ToString()
        {
            return string.Format("({0}, {1})", X, Y);
        }
    }
}
