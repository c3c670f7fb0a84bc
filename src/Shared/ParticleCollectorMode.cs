/*
 * Byte collector mode: Grid is zero and the default, Area is one.
 */
namespace Assets.Scripts.Shared
{
    public enum ParticleCollectorMode : byte
    {
        Grid = 0x00,
        Area = 0x01,
    }
}
