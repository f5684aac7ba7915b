/*
 * Returned by value from RenderHandler_GetData. DataPtr is a raw pointer that the marshaler never
 * copies or frees.
 */
using System;

namespace Evvavo.Cef
{
    public struct CefPixelData
    {
        public int Width;
        public int Height;
        public IntPtr DataPtr;
    }
}
