/*
 * Byte flash track directions: quadrants take 1–4, single horizontal and vertical sides 5–8,
 * paired and cross directions 9–11, while Unknown aliases Undefined at zero.
 */
namespace Assets.Scripts.Shared
{
    public enum FlashDirectionEnum : byte
    {
        Undefined = 0x00,
        ParticleQuadrantFirst = 0x01,
        ParticleQuadrantSecond = 0x02,
        ParticleQuadrantThird = 0x03,
        ParticleQuadrantFourth = 0x04,
        ParticleHorizontRight = 0x05,
        ParticleHorizontLeft = 0x06,
        ParticleVerticalTop = 0x07,
        ParticleVerticalBottom = 0x08,
        ParticleLeftRight = 0x09,
        ParticleTopBottom = 0x0a,
        ParticleCross = 0x0b,
        Unknown = Undefined,
    }
}
