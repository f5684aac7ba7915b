/*
 * Coordinates and modifiers passed by value to the click, move and wheel calls.
 */
namespace Evvavo.Cef
{
    public struct CefMouseEvent
    {
        public int X;
        public int Y;
        public uint Modifiers;
    }
}
