/*
 * Internal state of an in-app purchase. InProgress, not None, is value 0 and therefore the
 * default.
 */
namespace Assets.Scripts.InApps
{
    internal enum InAppStatus
    {
        InProgress,
        Success,
        Failed,
        None
    }
}
