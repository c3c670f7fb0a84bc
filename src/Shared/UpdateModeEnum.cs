/*
 * Byte update modes; NonUpdatable is zero, so it is the default.
 */
namespace Assets.Scripts.Shared
{
    public enum UpdateModeEnum : byte
    {
        NonUpdatable = 0x00,
        CellUpdates = 0x01,
        ObjectStorage = 0x02,
        SingleObject = 0x03,
    }
}
