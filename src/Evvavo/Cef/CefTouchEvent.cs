/*
 * Touch sample passed by value to Browser_SendTouchEvent. With sequential layout, the field order,
 * including both enum fields as 32-bit ints, must match the native struct.
 */
namespace Evvavo.Cef
{
    public struct CefTouchEvent
    {
        public int Id;
        public float X;
        public float Y;
        public float RadiusX;
        public float RadiusY;
        public float RotationAngle;
        public float Pressure;
        public CefTouchEventType Type;
        public uint Modifiers;
        public CefPointerType PointerType;
    }
}
