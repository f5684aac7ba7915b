/*
 * Values 0, 1 and 2 cross to native code as int button identifiers.
 */
namespace Evvavo.Cef
{
    public enum CefMouseButtonType
    {
        MBT_LEFT = 0,
        MBT_MIDDLE,
        MBT_RIGHT
    }
}
