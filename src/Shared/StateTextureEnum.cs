/*
 * Byte texture states: quarter steps at 1–4, then FreeFromTexture at 5 and RemoveFromTrack at 6.
 */
namespace Assets.Scripts.Shared
{
    public enum StateTextureEnum : byte
    {
        Undefined = 0x00,
        OneQuorter = 0x01,
        TwoQuorters = 0x02,
        ThreeQuorters = 0x03,
        FourQuorters = 0x04,
        FreeFromTexture = 0x05,
        RemoveFromTrack = 0x06,
    }
}
