// Stand-in of Unity's legacy Input: key, mouse button, pointer and typed-text state, set by the start or tests through SetKey/SetMouseButton/SetMousePosition/TypeText.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<int> s_held = new HashSet<int>(), s_down = new HashSet<int>(), s_up = new HashSet<int>();
        private const int Mouse = 1000;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>The characters typed this frame: '\b' for Backspace, '\n' for Return.</summary>
        public static string inputString { get; private set; } = "";

        public static bool GetKey(KeyCode key) => s_held.Contains((int)key);

        public static bool GetKeyDown(KeyCode key) => s_down.Contains((int)key);

        public static bool GetKeyUp(KeyCode key) => s_up.Contains((int)key);

        public static bool GetMouseButton(int button) => s_held.Contains(Mouse + button);

        public static bool GetMouseButtonDown(int button) => s_down.Contains(Mouse + button);

        public static bool GetMouseButtonUp(int button) => s_up.Contains(Mouse + button);

        /// <summary>Presses or releases a key; GetKeyDown/GetKeyUp report it until the end of the next frame, and it queues an IMGUI Event. A press without Control adds its character to inputString. Mouse0..2 are the mouse buttons.</summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (key is >= KeyCode.Mouse0 and <= KeyCode.Mouse2)
            {
                SetMouseButton(key - KeyCode.Mouse0, pressed);
                return;
            }

            Set((int)key, pressed);
            char typed = Event.Key(key, pressed);
            bool control = GetKey(KeyCode.LeftControl) || GetKey(KeyCode.RightControl);
            if (pressed && !control && (typed != '\0' || key is KeyCode.Backspace or KeyCode.Return or KeyCode.KeypadEnter))
            {
                inputString += key == KeyCode.Backspace ? '\b' : typed == '\0' ? '\n' : typed;
            }
        }

        /// <summary>Types the text this frame: inputString gets it, and each character queues a key-down Event carrying it.</summary>
        public static void TypeText(string text)
        {
            inputString += text;
            foreach (char c in text)
            {
                Event.Character(c);
            }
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
            inputString = "";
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
