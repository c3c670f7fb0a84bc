/*
 * Stand-in for Unity's Input: the player program sets the mouse, keys and axes for the next frame.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        private static readonly bool[] Held = new bool[3];
        private static readonly bool[] Down = new bool[3];
        private static readonly bool[] Up = new bool[3];
        private static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
        private static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; private set; }

        public static int touchCount
        {
            get { return 0; }
        }

        public static Touch GetTouch(int index)
        {
            throw new System.ArgumentOutOfRangeException(nameof(index), "no touch screen");
        }

        public static bool GetMouseButton(int button)
        {
            // Only button 0 ever changes, through SetMouse; buttons 1 and 2 stay false, unlike
            // Unity, which reports every button.
            return Held[button];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return Down[button];
        }

        public static bool GetMouseButtonUp(int button)
        {
            return Up[button];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return KeysDown.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            float value;
            // An axis not set this frame gives 0 here; Unity throws for an axis missing from its
            // input settings.
            return Axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        /// <summary>Moves the mouse and presses or releases its left button for the next frame.</summary>
        public static void SetMouse(Vector3 position, bool pressed)
        {
            mousePosition = position;
            Down[0] = pressed && !Held[0];
            Up[0] = !pressed && Held[0];
            Held[0] = pressed;
        }

        public static void PressKey(KeyCode key)
        {
            KeysDown.Add(key);
        }

        public static void SetAxis(string axisName, float value)
        {
            Axes[axisName] = value;
        }

        /// <summary>Ends the frame's one-frame states (button and key presses, axes).</summary>
        internal static void ResetFrame()
        {
            for (int i = 0; i < 3; i++) Down[i] = Up[i] = false;
            KeysDown.Clear();
            Axes.Clear();
        }
    }
}
