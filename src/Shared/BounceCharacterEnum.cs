/*
 * Byte-sized bounce kinds: planes take 0–3, corners take 4–7, and Undefined comes last at 8 rather
 * than zero.
 */
namespace Assets.Scripts.Shared
{
    public enum BounceCharacterEnum : byte
    {
        PlaneAtRight = 0x00,
        PlaneAtTop = 0x01,
        PlaneAtLeft = 0x02,
        PlaneAtBottom = 0x03,
        CornerRightTop = 0x04,
        CornerLeftTop = 0x05,
        CornerLeftBottom = 0x06,
        CornerRightBottom = 0x07,
        Undefined = 0x08,
    }
}
