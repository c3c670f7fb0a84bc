/*
 * Byte enum with Abstract fixed at zero; the later members are numbered upward from one.
 */
namespace Assets.Scripts.Levels.LevelConfig.GameSpecified.Elementary
{
    /// <summary>
    /// Типы боссов
    /// </summary>
    public enum BossTypes:byte
    {
        Abstract = 0,
        T1,
        T2,
        T3,
        T4,
        T5,
        T6,
        T7,
        T8,
        T9,
    }
}
