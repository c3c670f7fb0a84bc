/*
 * Loot lock state; Locked is zero and therefore the default.
 */
namespace Assets.Scripts.Shared
{
    public enum LootLockTypeEnum
    {
        Locked = 0x00,
        Unlocked = 0x01,
    }
}
