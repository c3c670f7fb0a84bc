/*
 * Byte switch for explosion placement: inside is zero and the default, outside is one.
 */
namespace Assets.Scripts.Shared
{
    public enum ExplosionMode : byte
    {
        ExplosionInside = 0x00,
        ExplosionOutside = 0x01,
    }
}
