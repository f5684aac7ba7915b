/*
 * Routes native auth-credential requests to the request handler of the browser they came from, and
 * raises AuthCredentialsRequested on Unity's player loop. Each instance joins a static list and
 * registers one shared static callback with its native handler. That callback finds the first
 * listed handler whose browser identifier matches, copies the request's strings, wraps its
 * callback pointer and queues the event through CefPlugin.Invoke. Dispose zeroes the pointer and
 * removes the instance from the list.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using UnityEngine;

namespace Evvavo.Cef
{
    public class CefRequestHandler : CefNativeObject, IDisposable
    {
        public delegate void AuthCredentialsEventHandler(
            string url,
            bool isProxy,
            string host,
            int port,
            string realm,
            string scheme,
            CefAuthCallbackHandler callbackHandler);

        public event AuthCredentialsEventHandler AuthCredentialsRequested;

        private static readonly List<CefRequestHandler> Handlers = new List<CefRequestHandler>();

        /// <summary>
        /// A static field keeps the delegate alive while native code holds its pointer. It is made
        /// once and shared by every instance.
        /// </summary>
        private static CefInterop.AuthCredentialsEventHandler _authCredentialsCallback;

        private readonly IntPtr _browserPtr;

        public CefRequestHandler(IntPtr browserPtr, IntPtr ptr) : base(ptr)
        {
            _browserPtr = browserPtr;
            Handlers.Add(this);
            // The ??= creates the delegate on the first instance only, and later instances
            // register the same function pointer.
            _authCredentialsCallback ??= new CefInterop.AuthCredentialsEventHandler(OnAuthCredentials);
            var ptrForCb = Marshal.GetFunctionPointerForDelegate(_authCredentialsCallback);
            CefInterop.RequestHandler_SetAuthCredentialsEventHandler(ptr, ptrForCb);
        }

        private static bool OnAuthCredentials(
            IntPtr browser,
            IntPtr urlPtr,
            bool isProxy,
            IntPtr hostPtr,
            int port,
            IntPtr realmPtr,
            IntPtr schemePtr,
            IntPtr callbackHandlerPtr)
        {
            foreach (var requestHandler in Handlers)
            {
                // The incoming browser and the stored one are read through different identifier
                // calls and compared by value. The first match handles the request.
                if (CefInterop.CefBrowser_GetIdentifier(browser) != CefInterop.Browser_GetIdentifier(requestHandler._browserPtr))
                {
                    continue;
                }

                return requestHandler.InvokeAuthCredentials(urlPtr, isProxy, hostPtr, port, realmPtr, schemePtr,
                        callbackHandlerPtr);
            }

            // When no handler matches, false is returned to the native side.
            return false;
        }

        private bool InvokeAuthCredentials(
            IntPtr urlPtr,
            bool isProxy,
            IntPtr hostPtr,
            int port,
            IntPtr realmPtr,
            IntPtr schemePtr,
            IntPtr callbackHandlerPtr)
        {
            // The strings are read here, inside the callback, so the queued lambda holds managed
            // strings rather than native pointers. A zero pointer reads as null.
            var url = Marshal.PtrToStringAnsi(urlPtr);
            var host = Marshal.PtrToStringAnsi(hostPtr);
            var realm = Marshal.PtrToStringAnsi(realmPtr);
            var scheme = Marshal.PtrToStringAnsi(schemePtr);
            var handler = new CefAuthCallbackHandler(this, callbackHandlerPtr);

            CefPlugin.Invoke(() =>
            {
                AuthCredentialsRequested?.Invoke(url, isProxy, host, port, realm, scheme, handler);
            });

            // True is returned before any listener runs. The answer comes later through the
            // callback handler's Continue or Cancel.
            return true;
        }

        public void Dispose()
        {
            if (NativePtr == IntPtr.Zero)
            {
                return;
            }

            Debug.Log($"Free unmanaged data for {this}");
            
            NativePtr = IntPtr.Zero;
            Handlers.Remove(this);
        }
    }
}
