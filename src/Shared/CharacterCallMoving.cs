/*
 * Byte flag telling whether a move call is External, the zero default, or Internal.
 */
namespace Assets.Scripts.Shared
{
    public enum CharacterCallMoving : byte
    {
        External = 0x00,
        Internal = 0x01,
    }
}
