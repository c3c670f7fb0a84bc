/*
 * Internal severity levels numbered implicitly: Log 0, Warning 1, Error 2.
 */
namespace Assets.Scripts.Shared.DebugTools
{
    internal enum TlMessageLevel
    {
        Log,
        Warning,
        Error
    }
}
