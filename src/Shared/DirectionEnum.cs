/*
 * Eight directions, four straight at 1–4 then four diagonal at 5–8, with zero Undefined.
 */
namespace Assets.Scripts.Shared
{
    public enum DirectionEnum
    {
        Undefined = 0x00,
        Left = 0x01,
        Right = 0x02,
        Top = 0x03,
        Bottom = 0x04,
        LeftTop = 0x05,
        LeftBottom = 0x06,
        RightTop = 0x07,
        RightBottom = 0x08,
    }
}
