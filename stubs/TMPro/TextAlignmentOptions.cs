// Stand-in of TextMeshPro's TextAlignmentOptions: a horizontal flag (left 1, center 2, right 4,
// justified 8) joined with a vertical one (top 256, middle 512, bottom 1024).
namespace TMPro
{
    public enum TextAlignmentOptions
    {
        TopLeft = 257,
        Top = 258,
        TopRight = 260,
        TopJustified = 264,
        Left = 513,
        Center = 514,
        Right = 516,
        Justified = 520,
        BottomLeft = 1025,
        Bottom = 1026,
        BottomRight = 1028,
        BottomJustified = 1032
    }
}
