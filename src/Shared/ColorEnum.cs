/*
 * Byte color codes: seven aliases share zero with Undefined, so they compare equal and ToString
 * may show any of them; BlueDark, Brown and Cyan continue at 9–11.
 */
namespace Assets.Scripts.Shared
{
    public enum ColorEnum : byte
    {
        Undefined = 0x00,
        Red = 0x01,
        Green = 0x02,
        Blue = 0x03,
        Yellow = 0x04,
        Purple = 0x5,
        White = 0x06,
        Black = 0x07,
        Violet = 0x08,
        Null = Undefined,
        None = Undefined,
        Empty = Undefined,
        Unknown = Undefined,
        Default = Undefined,
        NonColor = Undefined,
        ColorError = Undefined,
        BlueDark = 0x9,
        Brown = 0xa,
        Cyan = 0xb,
    }
}
