/*
 * Location themes at 1–4, with zero reserved for Undefined.
 */
namespace Assets.Scripts.Shared
{
    public enum LocationTypeEnum
    {
        Undefined = 0x00,
        Forest = 0x01,
        Lava = 0x02,
        Desert = 0x03,
        Underground = 0x04,
    }
}
