/*
 * Log lines marked with a tag (such as "#InApps"), printed through Unity's Debug. The level is the
 * line's detail level; every level is printed.
 */
using Debug = UnityEngine.Debug;

namespace Assets.Scripts.Shared.DebugTools
{
    public static class TaggedLoger
    {
        public static void Log(string tag, string message, int level)
        {
            Debug.Log(string.Format("{0} {1}", tag, message));
        }

        public static void LogError(string tag, string message, int level)
        {
            Debug.LogError(string.Format("{0} {1}", tag, message));
        }
    }
}
