/*
 * Byte enum of accompanying enemy kinds. Undefined at zero doubles as the unset default, and the
 * rest are numbered implicitly, so inserting a member shifts every later value.
 */
namespace Assets.Scripts.Levels.LevelConfig.GameSpecified.Elementary
{
    /// <summary>
    /// Типы сопровождающих врагов
    /// </summary>
    public enum EnemyTypes : byte
    {
        Undefined = 0,
        Skeleton,
        SkeletonSoldier,
        SkeletonArcher,
        Undead,
        UndeadBrute,
        Ghost,
        BrigandArcher,
        CaveTroll,
        ForestGoblin,
        ForestElfArcher,
        RockMonster,
        DesertOrcArcher,
        Ogre,
        FireDragon,
        Imp,
    }
}
