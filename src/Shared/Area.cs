/*
 * A rectangle of board cells: its first cell and its width and height in cells.
 */
namespace Assets.Scripts.Shared
{
    public class Area
    {
        public int StartPositionX { get; set; }
        public int StartPositionY { get; set; }
        public int RangeX { get; set; }
        public int RangeY { get; set; }

        public Area()
        {
        }

        public Area(int startPositionX, int startPositionY, int rangeX, int rangeY)
        {
            StartPositionX = startPositionX;
            StartPositionY = startPositionY;
            RangeX = rangeX;
            RangeY = rangeY;
        }
    }
}
