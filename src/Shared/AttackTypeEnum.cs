/*
 * Byte enum of attack targets; Undefined at zero is the default for an unset attack type.
 */
namespace Assets.Scripts.Shared
{
    /// <summary>
    /// Типы нападения
    /// </summary>
    public enum AttackTypeEnum : byte
    {
        Undefined = 0,
        /// <summary>
        /// На ячейку(заклинание)
        /// </summary>
        Puzzle,
        /// <summary>
        /// На персонаж
        /// </summary>
        Person,
    }
}
