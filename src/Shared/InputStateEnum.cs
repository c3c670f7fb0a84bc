/*
 * Byte input gate where Blocked is zero, hence the default state.
 */
namespace Assets.Scripts.Shared
{
    public enum InputStateEnum : byte
    {
        Blocked = 0x00,
        UnBlocked = 0x01,
    }
}
