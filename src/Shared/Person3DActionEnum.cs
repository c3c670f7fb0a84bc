/*
 * Byte codes for 3D character actions, Appearing through Death at 1–10, zero Undefined; attack has
 * separate rifle and bow variants.
 */
namespace Assets.Scripts.Shared
{
    public enum Person3DActionEnum : byte
    {
        Undefined = 0x00,
        Appearing = 0x01,
        Disappearing = 0x02,
        Damage = 0x03,
        SuperAttack = 0x04,
        SuperDamage = 0x05,
        Attack = 0x06,
        AttackByRifle = 0x07,
        AttackByBow = 0x08,
        Victory = 0x09,
        Death = 0x0a,
    }
}
