/*
 * Byte fail reasons; the OutOf names alias EndedMoves, EndedHealth and EndedTime respectively.
 */
namespace Assets.Scripts.Shared
{
    public enum LevelFailTypeEnum : byte
    {
        Undefined = 0x00,
        EndedMoves = 0x01,
        EndedHealth = 0x02,
        EndedTime = 0x03,
        OutOfSteps = EndedMoves,
        OutOfHP = EndedHealth,
        OutOfTime = EndedTime,
    }
}
