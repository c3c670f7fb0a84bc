/*
 * Byte equipment grades Primitive through Fire, numbered 1 to 16 in declaration order, with zero
 * spelled Undefinied rather than Undefined.
 */
namespace Assets.Scripts.Shared
{
    public enum EquipmentGradationEnum : byte
    {
        Undefinied = 0x00,
        Primitive = 0x01,
        Battered = 0x02,
        Rusted = 0x03,
        Copper = 0x04,
        Jagged = 0x05,
        Craftsmans = 0x06,
        Scouts = 0x07,
        Ceremonial = 0x08,
        Lightning = 0x09,
        Sharp = 0x0a,
        Cobra = 0x0b,
        Gold = 0x0c,
        Battle = 0x0d,
        Hunters = 0x0e,
        Infused = 0x0f,
        Fire = 0x10,
    }
}
