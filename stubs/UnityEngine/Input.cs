// Stand-in of Unity's legacy Input: key, mouse button and pointer state, set by the start or tests through SetKey/SetMouseButton/SetMousePosition.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<int> s_held = new HashSet<int>(), s_down = new HashSet<int>(), s_up = new HashSet<int>();
        private const int Mouse = 1000;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetKey(KeyCode key) => s_held.Contains((int)key);

        public static bool GetKeyDown(KeyCode key) => s_down.Contains((int)key);

        public static bool GetKeyUp(KeyCode key) => s_up.Contains((int)key);

        public static bool GetMouseButton(int button) => s_held.Contains(Mouse + button);

        public static bool GetMouseButtonDown(int button) => s_down.Contains(Mouse + button);

        public static bool GetMouseButtonUp(int button) => s_up.Contains(Mouse + button);

        /// <summary>Presses or releases a key; GetKeyDown/GetKeyUp report it until the end of the next frame, and it queues an IMGUI Event.</summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            Set((int)key, pressed);
            Event.Key(key, pressed);
        }

        public static void SetMouseButton(int button, bool pressed) => Set(Mouse + button, pressed);

        public static void SetMousePosition(Vector3 position) => mousePosition = position;

        private static void Set(int code, bool pressed)
        {
            if (pressed ? s_held.Add(code) : s_held.Remove(code))
            {
                (pressed ? s_down : s_up).Add(code);
            }
        }

        internal static void EndFrame()
        {
            s_down.Clear();
            s_up.Clear();
            Event.EndFrame();
        }

        internal static void Reset()
        {
            EndFrame();
            s_held.Clear();
            mousePosition = default;
        }
    }
}
