/*
 * Byte mesh kind: Usual is zero and the default, Skinned is one.
 */
namespace Assets.Scripts.Shared
{
    public enum MeshTypeEnum : byte
    {
        Usual = 0x00,
        Skinned = 0x01,
    }
}
