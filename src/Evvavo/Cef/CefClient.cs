/*
 * Groups the render handler and the request handler of one native client, and the constructor
 * builds both from the client pointer. The request handler also gets the browser pointer, so auth
 * callbacks can be routed to this browser. Dispose zeroes the client pointer, then disposes and
 * clears both handlers. A second call returns at the zero check.
 */
using System;

namespace Evvavo.Cef
{
    public class CefClient : CefNativeObject, IDisposable
    {
        public CefRenderHandler RenderHandler { get; private set; }
        public CefRequestHandler RequestHandler { get; private set; }

        private IntPtr _browserPtr = IntPtr.Zero;

        public CefClient(IntPtr browserPtr, IntPtr ptr) : base(ptr)
        {
            RenderHandler = new CefRenderHandler(CefInterop.Client_GetRenderHandler(NativePtr));
            RequestHandler = new CefRequestHandler(browserPtr, CefInterop.Client_GetRequestHandler(NativePtr));
            _browserPtr = browserPtr;
        }

        public void Dispose()
        {
            if (NativePtr == IntPtr.Zero)
            {
                return;
            }

            UnityEngine.Debug.Log($"Free unmanaged data for {this}");
            
            NativePtr = IntPtr.Zero;
            RenderHandler?.Dispose();
            RenderHandler = null;
            RequestHandler?.Dispose();
            RequestHandler = null;
        }
    }
}
