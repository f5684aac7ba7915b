/*
 * The values are 0 to 3 in declaration order, so inserting a member shifts the numbers sent to
 * native code.
 */
namespace Evvavo.Cef
{
    public enum CefKeyEventType
    {
        KEYEVENT_RAWKEYDOWN,
        KEYEVENT_KEYDOWN,
        KEYEVENT_KEYUP,
        KEYEVENT_CHAR
    }
}
