/*
 * Implicit values 0 to 4, so reordering the members changes the values native code receives.
 */
namespace Evvavo.Cef
{
    public enum CefPointerType
    {
        CEF_POINTER_TYPE_TOUCH,
        CEF_POINTER_TYPE_MOUSE,
        CEF_POINTER_TYPE_PEN,
        CEF_POINTER_TYPE_ERASER,
        CEF_POINTER_TYPE_UNKNOWN
    }
}
