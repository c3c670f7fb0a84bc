/*
 * Byte roles: abstract hero and enemy at 1–2, three main roles at 3–5, enemies at 6–20 and Orc at
 * 21; only Warrior and Ranger carry InfoAttribute labels.
 */
namespace Assets.Scripts.Shared
{
    public enum PlayerRoleEnum : byte
    {
        Undefined = 0x00,
        HeroAbstract = 0x01,
        EnemyAbstract = 0x02,
        [InfoAttribute("Warrior")]
        MainRoleWarrior = 0x03,
        [InfoAttribute("Ranger")]
        MainRoleRanger = 0x04,
        MainRoleMage = 0x05,
        EnemySkeleton = 0x06,
        EnemySkeletonArcher = 0x07,
        EnemyForestGoblin = 0x08,
        EnemyUndead = 0x09,
        EnemyUndeadBrute = 0x0a,
        EnemyBrigandArcher = 0x0b,
        EnemyGhost = 0x0c,
        EnemyImp = 0x0d,
        EnemySkeletonSoldier = 0x0e,
        EnemyCaveTroll = 0x0f,
        EnemyDesertOrcArcher = 0x10,
        EnemyForestElfArcher = 0x11,
        EnemyOgre = 0x12,
        EnemyRockMonster = 0x13,
        EnemyFireDragon = 0x14,
        /// <summary>
        /// None, Empty and NoRoleAssigned alias Undefined, so all four compare equal and ToString
        /// may show any of them.
        /// </summary>
        None = Undefined,
        Empty = Undefined,
        NoRoleAssigned = Undefined,
        Orc = 0x15,
    }
}
