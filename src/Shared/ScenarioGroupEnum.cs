/*
 * Byte scenario groups 1–5 covering attack, appearing, NoActivity and walking, zero Undefined.
 */
namespace Assets.Scripts.Shared
{
    public enum ScenarioGroupEnum : byte
    {
        Undefined = 0x00,
        MainRoleAttackScenario = 0x01,
        EnemyAttackScenario = 0x02,
        AppearingScenario = 0x03,
        NoActivity = 0x04,
        MainRoleWalking = 0x05,
    }
}
