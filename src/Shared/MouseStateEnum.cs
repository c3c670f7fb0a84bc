/*
 * Mouse state where left-button-pressed is zero, so the default is pressed, not Normal.
 */
namespace Assets.Scripts.Shared
{
    public enum MouseStateEnum : byte
    {
        MouseLeftButtonPressed = 0x0,
        Normal = 0x1,
    }
}
