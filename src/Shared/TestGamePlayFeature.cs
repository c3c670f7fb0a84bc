/*
 * Byte selectors for test gameplay setups numbered 1 to 17 without gaps or aliases, zero
 * Undefined; names shared with LevelPrimaryObjectiveEnum carry different values there.
 */
namespace Assets.Scripts.Shared
{
    public enum TestGamePlayFeature : byte
    {
        Undefined = 0x00,
        ScoreSimple = 0x01,
        ScoreWithObstacles = 0x02,
        ScoreWithEmpties = 0x03,
        DiggingSimple = 0x4,
        DiggingWithCollapse = 0x5,
        Digging1 = 0x06,
        CollectMatch = 0x7,
        DropItem = 0x08,
        IcedHumanoids = 0x9,
        CustomObstacles = 0x0a,
        Pocket = 0x0b,
        Boss = 0x0c,
        Slime = 0x0d,
        KillEnemies = 0x0e,
        FreeFromPrison = 0x0f,
        Test = 0x10,
        OpenDoor = 0x11,
    }
}
