/*
 * Wraps the native render handler that holds rendered frames. A caller checks HasData, reads the
 * frame with GetData and hands it back with ReleaseData, as CefRawImage.Update does, and Resize
 * asks for a new frame size. With a zero pointer, Resize and ReleaseData do nothing, HasData
 * returns false and GetData returns an empty CefPixelData. Dispose only zeroes the pointer.
 */
using System;
using UnityEngine;

namespace Evvavo.Cef
{
    public class CefRenderHandler : CefNativeObject, IDisposable
    {
        public CefRenderHandler(IntPtr ptr) : base(ptr)
        {
        }

        public void Resize(int width, int height)
        {
            if (NativePtr == IntPtr.Zero)
            {
                return;
            }

            CefInterop.RenderHandler_Resize(NativePtr, width, height);
        }

        public CefPixelData GetData()
        {
            if (NativePtr == IntPtr.Zero)
            {
                return new CefPixelData();
            }

            return CefInterop.RenderHandler_GetData(NativePtr);
        }

        public bool HasData()
        {
            return NativePtr != IntPtr.Zero && CefInterop.RenderHandler_HasData(NativePtr);
        }

        public void ReleaseData()
        {
            if (NativePtr == IntPtr.Zero)
            {
                return;
            }

            CefInterop.RenderHandler_ReleaseData(NativePtr);
        }

        public void Dispose()
        {
            if (NativePtr == IntPtr.Zero)
            {
                return;
            }

            Debug.Log($"Free unmanaged data for {this}");
            
            NativePtr = IntPtr.Zero;
        }
    }
}
