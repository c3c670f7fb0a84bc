namespace Assets.Scripts.Shared
{
    public enum ParticleMode : byte
    {
        SingleMoving = 0x00,
        MultipleMoving = 0x01,
        TrackAppearing = 0x02,
        Independent = 0x03
    }
}
