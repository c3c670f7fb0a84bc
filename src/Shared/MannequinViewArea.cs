/*
 * Byte codes naming four popups, PopupGearStorage through PopupLevelUp, with zero Undefined.
 */
namespace Assets.Scripts.Shared
{
    public enum MannequinViewArea : byte
    {
        Undefined = 0x00,
        PopupGearStorage = 0x01,
        PopupChooseHero = 0x02,
        PopupPause = 0x03,
        PopupLevelUp = 0x04,
    }
}
