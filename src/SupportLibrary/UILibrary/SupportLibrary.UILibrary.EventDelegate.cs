using UnityEngine;

namespace SupportLibrary.UILibrary
{
    /// <summary>
    /// The handler types of the library's events.
    /// </summary>
    public static class EventDelegate
    {
        public delegate void CommonEventHandler();

        public delegate void BoolEventHandler(bool value);

        public delegate void Vector2EventHandler(Vector2 value);
    }
}
