/*
 * Wraps one native auth callback so that it is answered once. Continue passes the credentials and
 * Cancel refuses, and each then releases the native callback through the owning request handler.
 * Dispose is also run by the finalizer; it returns early once the pointer is zero, so repeated
 * calls do nothing.
 */
using System;
using UnityEngine;

namespace Evvavo.Cef
{
    public class CefAuthCallbackHandler : CefNativeObject, IDisposable
    {
        private readonly CefRequestHandler _handler;

        public CefAuthCallbackHandler(CefRequestHandler handler, IntPtr ptr) : base(ptr)
        {
            _handler = handler;
        }

        ~CefAuthCallbackHandler()
        {
            Dispose();
        }

        public void Continue(string username, string password)
        {
            CefInterop.AuthCallbackHandler_Continue(NativePtr, username, password);
            Dispose();
        }

        public void Cancel()
        {
            CefInterop.AuthCallbackHandler_Cancel(NativePtr);
            Dispose();
        }

        public void Dispose()
        {
            if (NativePtr == IntPtr.Zero)
            {
                return;
            }

            // The release goes through the request handler's pointer, so it is skipped once that
            // handler has been disposed.
            if (_handler.NativePtr != IntPtr.Zero)
            {
                CefInterop.RequestHandler_FreeAuthCredentialsHandler(_handler.NativePtr, NativePtr);
            }

            Debug.Log($"Free unmanaged data for {this}");
            
            NativePtr = IntPtr.Zero;
        }
    }
}
