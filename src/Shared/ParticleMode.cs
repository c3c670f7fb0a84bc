/*
 * Byte particle modes with five distinct values 0–4; Single aliases SingleMoving, and the last
 * five names all alias MultipleMoving.
 */
namespace Assets.Scripts.Shared
{
    public enum ParticleMode : byte
    {
        SingleMoving = 0x00,
        MultipleMoving = 0x01,
        TrackAppearing = 0x02,
        Independent = 0x03,
        Round = 0x04,
        Single = SingleMoving,
        DestroyMode = MultipleMoving,
        ParticleOutwardsOnlyDestroyables = MultipleMoving,
        DirectionBroad = MultipleMoving,
        Precise = MultipleMoving,
        Startup = MultipleMoving
    }
}
