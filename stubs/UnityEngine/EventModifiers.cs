// Stand-in of Unity's IMGUI EventModifiers (the keys the code reads, with Unity's values).
using System;

namespace UnityEngine
{
    [Flags]
    public enum EventModifiers
    {
        Shift = 1,
        Control = 2,
        Alt = 4
    }
}
