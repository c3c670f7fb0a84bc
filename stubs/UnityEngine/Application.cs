/*
 * Stand-in for Unity's Application: the data folder, level loading, quitting, platform and network.
 */
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        OSXWebPlayer = 3,
        OSXDashboardPlayer = 4,
        WindowsWebPlayer = 5,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        MetroPlayerX86 = 18,
        MetroPlayerX64 = 19,
        MetroPlayerARM = 20,
        WP8Player = 21
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static string persistentDataPath { get; set; }

        public static string loadedLevelName { get; internal set; }

        /// <summary>Set once Quit is called; the player program ends then.</summary>
        public static bool IsQuitRequested { get; private set; }

        public static RuntimePlatform platform
        {
            // Always LinuxPlayer in this stub, whatever the host; Unity reports the platform
            // actually running.
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static NetworkReachability internetReachability
        {
            // Always LAN-reachable here; Unity reports the device's current connection.
            get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        public static void LoadLevel(string name)
        {
            Engine.LoadLevel(name);
        }

        /// <summary>Every active object gets OnApplicationQuit, then the player program ends.</summary>
        public static void Quit()
        {
            IsQuitRequested = true;
            foreach (var gameObject in Engine.ActiveObjects.ToList())
            {
                gameObject.SendMessage("OnApplicationQuit", null, SendMessageOptions.DontRequireReceiver);
            }
        }

        internal static void Reset()
        {
            IsQuitRequested = false;
            loadedLevelName = null;
        }
    }
}
