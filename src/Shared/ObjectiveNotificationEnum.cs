/*
 * Byte choice of whether a notification checks the objective; checking is zero.
 */
namespace Assets.Scripts.Shared
{
    public enum ObjectiveNotificationEnum : byte
    {
        CheckObjective = 0x00,
        WithoutCheckingObjective = 0x01,
    }
}
