// Stand-in for the Unity engine: the input that the host sets, in place of the keyboard, the
// touch screen and the accelerometer.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { UpArrow, DownArrow, RightArrow, LeftArrow }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        /// <summary>The keys the host holds down.</summary>
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> heldLastFrame = new HashSet<KeyCode>();
        public static Vector3 acceleration;
        public static Touch[] touches = new Touch[0];

        public static int touchCount { get { return touches.Length; } }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !heldLastFrame.Contains(key); }
        internal static void EndFrame() { heldLastFrame = new HashSet<KeyCode>(held); }

        public static float GetAxisRaw(string axisName)
        {
            return axisName != "Horizontal" ? 0f : (GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) ? 1f : 0f);
        }
    }
}
