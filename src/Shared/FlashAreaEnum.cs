namespace Assets.Scripts.Shared
{
    public enum FlashAreaEnum : byte
    {
        Grid = 0x000,
        Free = 0x01,
    }
}
