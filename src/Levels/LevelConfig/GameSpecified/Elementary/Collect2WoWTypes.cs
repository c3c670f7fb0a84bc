/*
 * Serializable byte enum whose first member is zero, so an unset field equals MT1.
 */
using System;

namespace Assets.Scripts.Levels.LevelConfig.GameSpecified.Elementary
{
    /// <summary>
    /// Типы увода ячейки с помощью цвето-волшебников
    /// уровня Collect2-RainBow
    /// </summary>
    [Serializable]
    public enum Collect2WoWTypes : byte
    {
        MT1 = 0,
        MT2,
        MT3,
    }
}
