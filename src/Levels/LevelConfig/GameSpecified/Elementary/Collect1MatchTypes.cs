/*
 * Serializable byte enum. Undefined is zero, so an unset field holds it, and Match1 to Match4 take
 * the values 1 to 4.
 */
using System;

namespace Assets.Scripts.Levels.LevelConfig.GameSpecified.Elementary
{
    /// <summary>
    /// Порядок чередования утилит, которые нужно уничтожить для истечения условия успеха
    /// уровня Collect1-HollowNature
    /// </summary>
    [Serializable]
    public enum Collect1MatchTypes : byte
    {
        Undefined = 0,
        Match1,
        Match2,
        Match3,
        Match4,
        None = Undefined,
    }
}
