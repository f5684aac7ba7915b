/*
 * Base class holding a native pointer; subclasses treat IntPtr.Zero as released.
 */
using System;

namespace Evvavo.Cef
{
    public abstract class CefNativeObject
    {
        public IntPtr NativePtr { get; protected set; }

        public CefNativeObject(IntPtr ptr)
        {
            NativePtr = ptr;
        }
    }
}
