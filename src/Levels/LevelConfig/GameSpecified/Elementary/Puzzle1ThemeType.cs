/*
 * Serializable byte enum with Door at zero, which makes Door the default. The Protect theme is the
 * one that ProtectType refines.
 */
using System;

namespace Assets.Scripts.Levels.LevelConfig.GameSpecified.Elementary
{
    /// <summary>
    /// Типы задачи освобождения из заключения для уровня с идентификацией Puzzle-1
    /// </summary>
    [Serializable]
    public enum Puzzle1ThemeType : byte
    {
        Door = 0,
        Escort,
        Captured,
        Protect
    }

}
