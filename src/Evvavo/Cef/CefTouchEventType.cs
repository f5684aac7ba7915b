/*
 * Explicit values 0 to 3, sent to native code inside CefTouchEvent.Type.
 */
namespace Evvavo.Cef
{
    public enum CefTouchEventType
    {
        CEF_TET_RELEASED = 0,
        CEF_TET_PRESSED = 1,
        CEF_TET_MOVED = 2,
        CEF_TET_CANCELLED = 3
    }
}
