/*
 * Managed handle for one native browser, created from a start URL. The constructor initializes the
 * plugin before it allocates the browser, then wraps the browser's client, whose render and
 * request handlers drive drawing and auth prompts. Each call checks the native pointer first.
 * After Dispose, navigation and input calls do nothing, queries return false and GetUrl returns
 * null. Dispose frees the native browser, disposes the client and zeroes the pointer, and the
 * finalizer calls it as well.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Evvavo.Cef
{
    public class CefBrowser : CefNativeObject, IDisposable
    {
        public CefClient Client { get; private set; }

        public CefBrowser(string url) : base(IntPtr.Zero)
        {
            // Initialization has to come before Browser_Allocate. TryInitialize returns early when
            // the plugin is already running, so each new browser can call it.
            CefPlugin.TryInitialize();

            NativePtr = CefInterop.Browser_Allocate(url, 50);
            // The client also receives the browser pointer, which its request handler uses to
            // match auth callbacks to this browser.
            Client = new CefClient(NativePtr, CefInterop.Browser_GetClient(NativePtr));
        }

        ~CefBrowser()
        {
            Dispose();
        }

        public void Dispose()
        {
            // A zero pointer means the browser is already disposed, so a finalizer call after an
            // explicit Dispose does nothing.
            if (NativePtr == IntPtr.Zero)
            {
                return;
            }

            Debug.Log($"Free allocated unmanaged memory {this}");
            CefInterop.Browser_Deallocate(NativePtr);
            // The client is disposed after the native browser is freed and is then cleared, so
            // Client is null after disposal.
            Client?.Dispose();
            Client = null;
            NativePtr = IntPtr.Zero;
        }

        public string GetUrl()
        {
            try
            {
                if (NativePtr == IntPtr.Zero)
                {
                    return null;
                }

                var name = CefInterop.Browser_GetUrl(NativePtr);
                // The native side returns a null pointer when there is no URL. That is passed on
                // as null, not as an empty string. The native copy is handed back once read.
                try
                {
                    return name == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(name);
                }
                finally
                {
                    CefInterop.Free(name);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void GoBack()
        {
            if (NativePtr == IntPtr.Zero)
            {
                return;
            }

            CefInterop.Browser_GoBack(NativePtr);
        }

        public void GoForward()
        {
            if (NativePtr == IntPtr.Zero)
            {
                return;
            }

            CefInterop.Browser_GoForward(NativePtr);
        }

        public void Reload()
        {
            if (NativePtr == IntPtr.Zero)
            {
                return;
            }

            CefInterop.Browser_Reload(NativePtr);
        }

        /// <summary>
        /// Queries short-circuit on a zero pointer, so a disposed browser reports false without
        /// making a native call.
        /// </summary>
        public bool CanGoBack()
        {
            return NativePtr != IntPtr.Zero && CefInterop.Browser_CanGoBack(NativePtr);
        }

        public bool CanGoForward()
        {
            return NativePtr != IntPtr.Zero && CefInterop.Browser_CanGoForward(NativePtr);
        }

        public bool IsLoading()
        {
            return NativePtr != IntPtr.Zero && CefInterop.Browser_IsLoading(NativePtr);
        }

        public void OpenUrl(string url)
        {
            if (NativePtr == IntPtr.Zero)
            {
                return;
            }

            CefInterop.Browser_OpenUrl(NativePtr, url);
            Debug.Log($"[{nameof(CefBrowser)}] Open url '{url}'");
        }

        public void SetMute(bool isMute)
        {
            if (NativePtr == IntPtr.Zero)
            {
                return;
            }

            CefInterop.Browser_SetMute(NativePtr, isMute);
        }

        public void SetZoomLevel(int level)
        {
            if (NativePtr == IntPtr.Zero)
            {
                return;
            }

            CefInterop.Browser_SetZoomLevel(NativePtr, level);
        }

        /// <summary>
        /// mouseUp false sends a press and true sends a release. clickCount is passed through as
        /// given, so a double click arrives with a count of 2.
        /// </summary>
        public void SendMouseClickEvent(
            CefMouseEvent mouseEvent,
            CefMouseButtonType type,
            bool mouseUp,
            int clickCount)
        {
            if (NativePtr == IntPtr.Zero)
            {
                return;
            }

            CefInterop.Browser_SendMouseClickEvent(NativePtr, mouseEvent, type, mouseUp, clickCount);
        }

        public void SendMouseMoveEvent(CefMouseEvent mouseEvent, bool mouseLeave)
        {
            if (NativePtr == IntPtr.Zero)
            {
                return;
            }

            CefInterop.Browser_SendMouseMoveEvent(NativePtr, mouseEvent, mouseLeave);
        }

        /// <summary>
        /// The deltas are sent as given. CefRawImage scales them by its sensitivity before calling,
        /// so a wheel delta of 1 arrives as 100.
        /// </summary>
        public void SendMouseWheelEvent(CefMouseEvent mouseEvent, int deltaX, int deltaY)
        {
            if (NativePtr == IntPtr.Zero)
            {
                return;
            }

            CefInterop.Browser_SendMouseWheelEvent(NativePtr, mouseEvent, deltaX, deltaY);
        }

        public void SendTouchEvent(CefTouchEvent touchEvent)
        {
            if (NativePtr == IntPtr.Zero)
            {
                return;
            }

            CefInterop.Browser_SendTouchEvent(NativePtr, touchEvent);
        }

        public void SendKeyEvent(CefKeyEvent keyEvent)
        {
            if (NativePtr == IntPtr.Zero)
            {
                return;
            }

            CefInterop.Browser_SendKeyEvent(NativePtr, keyEvent);
        }

        public void SetFocus(bool isFocused)
        {
            if (NativePtr == IntPtr.Zero)
            {
                return;
            }

            CefInterop.Browser_SetFocus(NativePtr, isFocused);
        }
    }
}
