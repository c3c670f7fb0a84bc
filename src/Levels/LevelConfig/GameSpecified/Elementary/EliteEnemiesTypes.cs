/*
 * Byte enum of elite enemy kinds; Abstract sits at zero and the named kinds follow in order from
 * one.
 */
namespace Assets.Scripts.Levels.LevelConfig.GameSpecified.Elementary
{
    /// <summary>
    /// Типы элитных врагов
    /// </summary>
    public enum EliteEnemiesTypes:byte
    {
        Abstract = 0,
        Healer,
        Warlock,
        Spikes,
        Teleporter,
        Thief,
        Mage,
        Explosive,
        Freeze,
        DirtyBastard,
    }
}
