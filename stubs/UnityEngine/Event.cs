// Stand-in of Unity's IMGUI Event: the keyboard events that Input.SetKey raises, queued for one frame and read with PopEvent.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Event
    {
        private static readonly Queue<Event> s_queue = new Queue<Event>();

        public Event()
        {
        }

        public Event(Event other)
        {
            Copy(other, this);
        }

        public EventType type { get; set; }

        public KeyCode keyCode { get; set; }

        public char character { get; set; }

        public EventModifiers modifiers { get; set; }

        public static bool PopEvent(Event outEvent)
        {
            if (s_queue.Count == 0)
            {
                return false;
            }

            Copy(s_queue.Dequeue(), outEvent);
            return true;
        }

        /// <summary>A key press carries its printable character (ASCII key codes), upper case with Shift; returns that character.</summary>
        internal static char Key(KeyCode key, bool pressed)
        {
            var modifiers = (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift) ? EventModifiers.Shift : 0)
                | (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl) ? EventModifiers.Control : 0)
                | (Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt) ? EventModifiers.Alt : 0);
            char c = pressed && key >= KeyCode.Space && key < KeyCode.Delete ? (char)key : '\0';
            c = (modifiers & EventModifiers.Shift) != 0 ? char.ToUpperInvariant(c) : c;
            s_queue.Enqueue(new Event { type = pressed ? EventType.KeyDown : EventType.KeyUp, keyCode = key, character = c, modifiers = modifiers });
            return c;
        }

        /// <summary>A typed character with no key of its own (KeyCode.None).</summary>
        internal static void Character(char c) => s_queue.Enqueue(new Event { type = EventType.KeyDown, character = c });

        /// <summary>Events not popped by the end of the frame are dropped.</summary>
        internal static void EndFrame() => s_queue.Clear();

        private static void Copy(Event from, Event to)
        {
            to.type = from.type;
            to.keyCode = from.keyCode;
            to.character = from.character;
            to.modifiers = from.modifiers;
        }
    }
}
