/*
 * Grid fill modes; All and None both alias StandardAnimated at zero.
 */
namespace Assets.Scripts.Shared
{
    public enum FillGridModeEnum : byte
    {
        StandardAnimated = 0x00,
        Digging = 0x01,
        All = StandardAnimated,
        None = StandardAnimated,
    }
}
