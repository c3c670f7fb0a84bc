/*
 * Only two distinct values exist: Free is 1, and all nine other names alias Grid at zero, so they
 * compare equal.
 */
namespace Assets.Scripts.Shared
{
    public enum FlashAreaEnum : byte
    {
        Grid = 0x000,
        Free = 0x01,
        Undefined = Grid,
        None = Grid,
        NoArea = Grid,
        NoFlash = Grid,
        NoneFlash = Grid,
        One = Grid,
        Mainback = Grid,
        InitialRayDirection = Grid,
        SpecialParticle = Grid,
    }
}
