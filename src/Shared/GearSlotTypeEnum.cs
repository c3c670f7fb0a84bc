/*
 * Equipment slots Head through ArmAnother at 1–4; zero is spelled Undefinied.
 */
namespace Assets.Scripts.Shared
{
    public enum GearSlotTypeEnum
    {
        Undefinied = 0x00,
        Head = 0x01,
        Body = 0x02,
        ArmWeapon = 0x03,
        ArmAnother = 0x04,
    }
}
