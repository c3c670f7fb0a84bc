/*
 * Limit kinds; MovesAndTime equals Moves | Time numerically, and NoLimitation aliases Undefined.
 */
namespace Assets.Scripts.Shared
{
    public enum LevelObjectiveLimitationEnum : byte
    {
        Undefined = 0x00,
        Moves = 0x01,
        Time = 0x02,
        MovesAndTime = 0x03,
        NoLimitation = Undefined,
    }
}
