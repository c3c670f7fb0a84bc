/*
 * Byte movement kinds; zero is AutoSearchAtBottomMove rather than Undefined (9), and GoHorizont
 * and GoVert alias the FlashSystem horizontal and vertical values.
 */
namespace Assets.Scripts.Shared
{
    public enum MovementCharacterEnum : byte
    {
        AutoSearchAtBottomMove = 0x00,
        Classic = 0x01,
        OwnTrack = 0x02,
        FlashSystemHorizont = 0x03,
        FlashSystemVertical = 0x04,
        FlashSystemMultipleParticles = 0x05,
        FlashSystemSingleParticle = 0x06,
        FlashSystemAppearingParticle = 0x07,
        NoMovement = 0x08,
        Undefined = 0x09,
        GoHorizont = FlashSystemHorizont,
        GoVert = FlashSystemVertical,
    }
}
