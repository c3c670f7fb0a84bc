/*
 * Byte codes for the action, puzzle and mannequin areas, with zero Undefined.
 */
namespace Assets.Scripts.Shared
{
    public enum GameAreaEnum : byte
    {
        Undefined = 0x00,
        ActionArea = 0x01,
        PuzzleArea = 0x02,
        MannequinArea = 0x03,
    }
}
