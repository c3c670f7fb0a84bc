/*
 * Serializable byte enum; Merchant is zero, so it is also the value of an unset field.
 */
using System;

namespace Assets.Scripts.Levels.LevelConfig.GameSpecified.Elementary
{
    /// <summary>
    /// Типы защищаемых родственников на Protect3
    /// для Puzzle1ThemeType = Protect
    /// </summary>
    [Serializable]
    public enum ProtectType : byte
    {
        Merchant = 0,
        Village,
        Family,
    }

}
