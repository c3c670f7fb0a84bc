/*
 * Stand-in for Unity's Time: a frame is a fixed 1/30 s of game time.
 */
namespace UnityEngine
{
    public static class Time
    {
        public const float FrameSeconds = 1f / 30f;

        public static float deltaTime
        {
            get { return FrameSeconds; }
        }

        public static float time { get; private set; }

        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            time += FrameSeconds;
        }

        internal static void Reset()
        {
            time = 0;
            frameCount = 0;
        }
    }
}
