/*
 * The size of the board in cells.
 */
namespace Assets.Scripts.Shared
{
    public struct GridDimension
    {
        public readonly int DimX;
        public readonly int DimY;

        public GridDimension(int dimX, int dimY)
        {
            DimX = dimX;
            DimY = dimY;
        }
    }
}
