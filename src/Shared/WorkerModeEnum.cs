/*
 * Byte worker duration modes Short and Long, with zero Undefined.
 */
namespace Assets.Scripts.Shared
{
    public enum WorkerModeEnum : byte
    {
        Undefined = 0x00,
        Short = 0x01,
        Long = 0x02,
    }
}
