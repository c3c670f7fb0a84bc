/*
 * Byte-sized cell states where Empty, not Undefined, is zero and so the default.
 */
namespace Assets.Scripts.Shared
{
    public enum CellStateEnum : byte
    {
        Empty = 0x00,
        Movable = 0x01,
        Obstacle = 0x02,
        Busy = 0x03,
        Locked = 0x04,
        OutOfGrid = 0x05,
        Undefined = 0x06,
    }
}
