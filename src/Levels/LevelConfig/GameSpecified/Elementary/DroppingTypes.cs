/*
 * Values start at one, so an unset field of this type holds zero, which names no member.
 */
using System;

namespace Assets.Scripts.Levels.LevelConfig.GameSpecified.Elementary
{
    /// <summary>
    /// Порядок чередования утилит, которые нужно собрать  для истечения условия успеха
    /// уровня Collect1-Dropping2
    /// </summary>
    [Serializable]
    public enum DroppingTypes : byte
    {
        Dropping1 = 1, 
        Dropping2,
    }

}
