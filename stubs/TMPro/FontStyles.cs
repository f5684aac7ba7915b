// Stand-in of TextMeshPro's FontStyles flags.
using System;

namespace TMPro
{
    [Flags]
    public enum FontStyles
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikethrough = 64
    }
}
