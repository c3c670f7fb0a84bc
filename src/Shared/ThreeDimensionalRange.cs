/*
 * A box of positions, bounded on each axis.
 */
namespace Assets.Scripts.Shared
{
    /// <summary>
    /// A box of positions held as six read-only bounds, one minimum and one maximum for each axis,
    /// fixed once it is built.
    /// </summary>
    public struct ThreeDimensionalRange
    {
        public readonly float MinX;
        public readonly float MaxX;
        public readonly float MinY;
        public readonly float MaxY;
        public readonly float MinZ;
        public readonly float MaxZ;

        /// <summary>
        /// The arguments come in pairs per axis, X then Y then Z; nothing checks that a minimum is
        /// below its maximum.
        /// </summary>
        public ThreeDimensionalRange(float minX, float maxX, float minY, float maxY, float minZ, float maxZ)
        {
            MinX = minX;
            MaxX = maxX;
            MinY = minY;
            MaxY = maxY;
            MinZ = minZ;
            MaxZ = maxZ;
        }
    }
}
