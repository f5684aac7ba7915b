/*
 * Declares the P/Invoke surface of the native library CefLibrary, using the Cdecl convention
 * throughout. The library is set up with Initialize and torn down with Shutdown. Browser_Allocate
 * returns an opaque browser handle that every Browser_* function takes. Browser_GetClient turns
 * that handle into a client handle, and the Client_Get*Handler functions turn the client handle
 * into render, keyboard and request handler handles for the RenderHandler_* and RequestHandler_*
 * functions. The key, mouse and touch structs and enums in this namespace are passed by value as
 * arguments to these calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Evvavo.Cef
{
    /// <summary>
    /// Any bool return value or parameter declared without MarshalAs uses the runtime's default
    /// marshaling, which is a 4-byte Win32 BOOL and not a 1-byte C++ bool. The native exports must
    /// use a 32-bit boolean to match.
    /// </summary>
    public static class CefInterop
    {
        /// <summary>
        /// The name has no extension, so the runtime tries the file names used on each platform. If
        /// the library cannot be loaded, a DllNotFoundException is thrown at the first call into
        /// it, not when this class is first used.
        /// </summary>
        private const string LibraryName = "CefLibrary";
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "IsInitialized")]
        public static extern bool IsInitialized();
        
        /// <summary>
        /// Each LPStr argument is copied into a temporary null-terminated ANSI buffer that lives
        /// only for the duration of the call. Native code that keeps a string must copy it. When
        /// the last two arguments are omitted, they are sent as empty strings rather than null
        /// pointers.
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Initialize")]
        public static extern void Initialize(
            [MarshalAs(UnmanagedType.LPStr)] string subprocessExecutablePath,
            [MarshalAs(UnmanagedType.LPStr)] string logPath,
            [MarshalAs(UnmanagedType.LPStr)] string cachePath = "",
            [MarshalAs(UnmanagedType.LPStr)] string rootCachePath = "");
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Shutdown")]
        public static extern void Shutdown();
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Update")]
        public static extern void Update();
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Free")]
        public static extern void Free(IntPtr ptr);

        // Browser functions
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Browser_Allocate")]
        public static extern IntPtr Browser_Allocate(
            [MarshalAs(UnmanagedType.LPStr)] string url,
            int frameRate);
        
        /// <summary>
        /// Takes the same kind of opaque handle that Browser_Allocate returns. Nothing on the
        /// managed side tracks whether a handle is still live, so the caller manages each handle's
        /// lifetime.
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Browser_Deallocate")]
        public static extern void Browser_Deallocate(IntPtr ptr);
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Browser_GoBack")]
        public static extern void Browser_GoBack(IntPtr browser);
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Browser_GoForward")]
        public static extern void Browser_GoForward(IntPtr browser);
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Browser_Reload")]
        public static extern void Browser_Reload(IntPtr browser);
        
        /// <summary>
        /// The url argument uses the same temporary ANSI buffer as the strings passed to
        /// Initialize.
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Browser_OpenUrl")]
        public static extern void Browser_OpenUrl(
            IntPtr browser,
            [MarshalAs(UnmanagedType.LPStr)] string url);
        
        /// <summary>
        /// Returns the client handle that Client_GetRenderHandler, Client_GetKeyboardHandler and
        /// Client_GetRequestHandler take as input.
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Browser_GetClient")]
        public static extern IntPtr Browser_GetClient(IntPtr browser);
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Browser_CanGoBack")]
        public static extern bool Browser_CanGoBack(IntPtr browser);
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Browser_CanGoForward")]
        public static extern bool Browser_CanGoForward(IntPtr browser);
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Browser_IsLoading")]
        public static extern bool Browser_IsLoading(IntPtr browser);
        
        /// <summary>
        /// The struct is copied by value in sequential field order, so its C# layout must match the
        /// native struct field for field.
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Browser_SendKeyEvent")]
        public static extern void Browser_SendKeyEvent(IntPtr browser, CefKeyEvent keyEvent);
        
        /// <summary>
        /// The button enum crosses as an int, mouseUp as a 4-byte BOOL, and clickCount is passed
        /// through unchanged.
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Browser_SendMouseClickEvent")]
        public static extern void Browser_SendMouseClickEvent(
            IntPtr browser,
            CefMouseEvent mouseEvent,
            CefMouseButtonType type,
            bool mouseUp,
            int clickCount);
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Browser_SendMouseMoveEvent")]
        public static extern void Browser_SendMouseMoveEvent(
            IntPtr browser,
            CefMouseEvent mouseEvent,
            bool mouseLeave);
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Browser_SendMouseWheelEvent")]
        public static extern void Browser_SendMouseWheelEvent(
            IntPtr browser,
            CefMouseEvent mouseEvent,
            int deltaX,
            int deltaY);
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Browser_SendTouchEvent")]
        public static extern void Browser_SendTouchEvent(IntPtr browser, CefTouchEvent touchEvent);
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Browser_SetFocus")]
        public static extern void Browser_SetFocus(IntPtr browser, bool isFocused);
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Browser_IsExist")]
        public static extern bool Browser_IsExist(IntPtr browsers);
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Browser_SetMute")]
        public static extern void Browser_SetMute(IntPtr browser, bool isMute);
        
        /// <summary>
        /// The return type is IntPtr rather than string, so the marshaler neither converts the
        /// returned memory to text nor frees it. Reading the text is left to the caller.
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Browser_GetUrl")]
        public static extern IntPtr Browser_GetUrl(IntPtr browser);
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CefBrowser_GetIdentifier")]
        public static extern int CefBrowser_GetIdentifier(IntPtr browser);
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Browser_GetIdentifier")]
        public static extern int Browser_GetIdentifier(IntPtr browser);
        
        /// <summary>
        /// The zoom level crosses as a 32-bit float.
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Browser_SetZoomLevel")]
        public static extern void Browser_SetZoomLevel(IntPtr browser, float level);

        // RenderHandler functions
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RenderHandler_Resize")]
        public static extern void RenderHandler_Resize(IntPtr handler, int width, int height);
        
        /// <summary>
        /// The struct is returned by value. Only the pointer value in DataPtr is copied, not the
        /// pixel buffer it points to.
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RenderHandler_GetData")]
        public static extern CefPixelData RenderHandler_GetData(IntPtr handler);
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RenderHandler_HasData")]
        public static extern bool RenderHandler_HasData(IntPtr handler);
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RenderHandler_ReleaseData")]
        public static extern void RenderHandler_ReleaseData(IntPtr handler);

        // Client functions
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Client_GetRenderHandler")]
        public static extern IntPtr Client_GetRenderHandler(IntPtr client);
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Client_GetKeyboardHandler")]
        public static extern IntPtr Client_GetKeyboardHandler(IntPtr client);
        
        /// <summary>
        /// The handle returned here is the one passed to
        /// RequestHandler_SetAuthCredentialsEventHandler and
        /// RequestHandler_FreeAuthCredentialsHandler.
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Client_GetRequestHandler")]
        public static extern IntPtr Client_GetRequestHandler(IntPtr client);

        // RequestHandler functions
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool AuthCredentialsEventHandler(
            IntPtr browser,
            IntPtr urlPtr,
            bool isProxy,
            IntPtr hostPtr,
            int port,
            IntPtr realmPtr,
            IntPtr schemePtr,
            IntPtr callbackHandlerPtr);
        
        /// <summary>
        /// eventHandler is a raw function pointer, so the caller converts an
        /// AuthCredentialsEventHandler delegate with Marshal.GetFunctionPointerForDelegate. The
        /// garbage collector does not see that native reference, so the delegate object must stay
        /// referenced for as long as native code can call it. The delegate receives its string
        /// arguments as raw pointers and must convert them itself, and its bool result is returned
        /// as a 4-byte BOOL.
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RequestHandler_SetAuthCredentialsEventHandler")]
        public static extern void RequestHandler_SetAuthCredentialsEventHandler(IntPtr handler, IntPtr eventHandler);
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "RequestHandler_FreeAuthCredentialsHandler")]
        public static extern void RequestHandler_FreeAuthCredentialsHandler(IntPtr handler, IntPtr callbackHandler);
        
        /// <summary>
        /// The username and password are copied into temporary ANSI buffers that are valid only
        /// during this call.
        /// </summary>
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthCallbackHandler_Continue")]
        public static extern void AuthCallbackHandler_Continue(
            IntPtr handler,
            [MarshalAs(UnmanagedType.LPStr)] string username,
            [MarshalAs(UnmanagedType.LPStr)] string password);
        
        [DllImport(LibraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "AuthCallbackHandler_Cancel")]
        public static extern void AuthCallbackHandler_Cancel(IntPtr handler);
    }
}
