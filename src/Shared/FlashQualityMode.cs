/*
 * Flash quality levels where Poor is simply an alias for Simple at zero.
 */
namespace Assets.Scripts.Shared
{
    public enum FlashQualityMode : byte
    {
        Simple = 0x00,
        Rich = 0x01,
        Poor = Simple,
    }
}
