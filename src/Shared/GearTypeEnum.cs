/*
 * Gear types, each tagged with a GearGroupAttribute naming the GearSlotTypeEnum slot it occupies,
 * so the slot for a type can be read from its member's attribute.
 */
namespace Assets.Scripts.Shared
{
    /// <summary>
    /// Eight types land in ArmWeapon, four in ArmAnother and one each in Head and Body, while
    /// Undefined maps to the Undefinied slot.
    /// </summary>
    public enum GearTypeEnum
    {
        [GearGroupAttribute(GearSlotTypeEnum.Undefinied)]
        Undefined = 0x00,
        [GearGroupAttribute(GearSlotTypeEnum.ArmWeapon)]
        Sword = 0x01,
        [GearGroupAttribute(GearSlotTypeEnum.ArmWeapon)]
        Bow = 0x02,
        [GearGroupAttribute(GearSlotTypeEnum.ArmWeapon)]
        Stuff = 0x03,
        [GearGroupAttribute(GearSlotTypeEnum.Head)]
        Helmet = 0x04,
        [GearGroupAttribute(GearSlotTypeEnum.Body)]
        Chest = 0x05,
        [GearGroupAttribute(GearSlotTypeEnum.ArmAnother)]
        Quiver = 0x06,
        [GearGroupAttribute(GearSlotTypeEnum.ArmAnother)]
        Book = 0x07,
        [GearGroupAttribute(GearSlotTypeEnum.ArmAnother)]
        Shield = 0x08,
        [GearGroupAttribute(GearSlotTypeEnum.ArmWeapon)]
        Dagger = 0x09,
        [GearGroupAttribute(GearSlotTypeEnum.ArmWeapon)]
        Axe = 0x0a,
        [GearGroupAttribute(GearSlotTypeEnum.ArmWeapon)]
        Rifle = 0x0b,
        [GearGroupAttribute(GearSlotTypeEnum.ArmAnother)]
        SpellBook = 0x0c,
        [GearGroupAttribute(GearSlotTypeEnum.ArmWeapon)]
        Wand = 0x0d,
        [GearGroupAttribute(GearSlotTypeEnum.ArmWeapon)]
        Staff = 0x0e,
    }
}
