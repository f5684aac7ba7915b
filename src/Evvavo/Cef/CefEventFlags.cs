/*
 * Bit flags for modifier keys, mouse buttons and key attributes, one bit per value. They are
 * combined with bitwise OR and cast to uint for the Modifiers fields of mouse and key events.
 */
using System;

namespace Evvavo.Cef
{
    /// <summary>
    /// Supported event bit flags.
    /// </summary>
    [Flags]
    public enum CefEventFlags : int
    {
        /// <summary>
        /// Zero is the starting value; Shift plus Control gives 2 | 4 = 6.
        /// </summary>
        EVENTFLAG_NONE = 0,
        EVENTFLAG_CAPS_LOCK_ON = 1 << 0,
        EVENTFLAG_SHIFT_DOWN = 1 << 1,
        EVENTFLAG_CONTROL_DOWN = 1 << 2,
        EVENTFLAG_ALT_DOWN = 1 << 3,
        EVENTFLAG_LEFT_MOUSE_BUTTON = 1 << 4,
        EVENTFLAG_MIDDLE_MOUSE_BUTTON = 1 << 5,
        EVENTFLAG_RIGHT_MOUSE_BUTTON = 1 << 6,
        EVENTFLAG_COMMAND_DOWN = 1 << 7,
        EVENTFLAG_NUM_LOCK_ON = 1 << 8,
        EVENTFLAG_IS_KEY_PAD = 1 << 9,
        EVENTFLAG_IS_LEFT = 1 << 10,
        EVENTFLAG_IS_RIGHT = 1 << 11,
        EVENTFLAG_ALTGR_DOWN = 1 << 12,
        EVENTFLAG_IS_REPEAT = 1 << 13,
    }
}
