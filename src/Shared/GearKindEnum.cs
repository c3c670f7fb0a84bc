/*
 * Gear tiers Junk, Normal and Rare at 1–3, with zero Undefined.
 */
namespace Assets.Scripts.Shared
{
    public enum GearKindEnum
    {
        Undefined = 0x00,
        Junk = 0x01,
        Normal = 0x02,
        Rare = 0x3,
    }
}
