/*
 * Two values only: zero is shared by GamePlayAct and three aliases, one by Custom, Multiple and
 * FadeOff.
 */
namespace Assets.Scripts.Shared
{
    public enum FlashMode : byte
    {
        GamePlayAct = 0x00,
        Custom = 0x01,
        Undefined = GamePlayAct,
        Common = GamePlayAct,
        Shared = GamePlayAct,
        Multiple = Custom,
        FadeOff = Custom,
    }
}
