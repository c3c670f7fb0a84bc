/*
 * Byte relief object kinds: two background layers, platform, tree and Stown, with zero Undefined.
 */
namespace Assets.Scripts.Shared
{
    public enum ReliefObjectTypeEnum : byte
    {
        Undefined = 0x00,
        Background1 = 0x01,
        Background2 = 0x02,
        Platform = 0x03,
        Tree = 0x04,
        Stown = 0x05,
    }
}
